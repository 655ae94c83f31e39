namespace OTypes
{
	/// <summary>Vidot na izleznata faktura, kako sto go snima SaveIzleznaFaktura.</summary>
	public enum TipFakturi
	{
		Normalna_Izlezna_Faktura = 1,
		Izlezna_Faktura_SLV_Inter = 3
	}
}
