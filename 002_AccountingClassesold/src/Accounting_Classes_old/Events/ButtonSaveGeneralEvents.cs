namespace Accounting
{
	#region ##### ButtonSaveGeneralEventHandler classes #####

	public delegate void EscFromButtonSaveGeneralEventHandler(object source, EscFromButtonSaveGeneralEventArgs arg);
	public delegate void EscFromButtonsEventHandler(object source, EscFromButtonsEventArgs arg);

	#endregion #####
}
