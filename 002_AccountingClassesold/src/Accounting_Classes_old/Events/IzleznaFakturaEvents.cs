namespace Accounting
{
    #region ##### IzleznaFakturaEventHandler classes #####

    public delegate void EscapeFromIzleznaFakturaEventHandler(object source, EscapeFromIzleznaFakturaEventArgs arg);
	public delegate void ClosePnlEventHandler(object sender, ClosePnlEventArgs arg);

	#endregion #####
}
