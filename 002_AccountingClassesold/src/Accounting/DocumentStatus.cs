namespace Accounting
{
	#region ##### Statusi na fakturata i kopcinjata #####

	/// <summary>
	/// Sostojbata na fakturata; spored nea grpButtonsIzleznaFaktura gi vklucuva kopcinjata.
	/// </summary>
	public enum DocumentStatus
	{
		dsDefault,
		dsNov,
		dsNovOpen,
		dsEditGeneral,
		dsEditGeneralOpen,
		dsEditPrint,
		dsFiskaliziraj,
		dsTempSaveAndFiscal,
		dsFinalSave
	}

	/// <summary>
	/// btnAction has one value, so every click in grpButtonsIzleznaFaktura sends TempSaveAndChange.
	/// </summary>
	public enum btnAction
	{
		TempSaveAndChange
	}

	#endregion
}
