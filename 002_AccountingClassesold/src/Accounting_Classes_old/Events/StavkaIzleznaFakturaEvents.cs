namespace Accounting
{
	#region ##### StavkaFakturaEventHandler classes #####

	public delegate void SendStavkaEventHandler(object sender, SendStavkaEventArgs arg);
	public delegate void SendCurrentOperationEventHandler(object source, SendCurrentOperationEventArgs arg); 

	#endregion ####

}
