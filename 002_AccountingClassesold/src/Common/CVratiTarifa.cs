using System.Data;
using evveVio.SQLConnection;

namespace evveVio.Common
{
	public class CVratiTarifa
	{
		/// <summary>Aktivnata tarifa (ja predlaga za nova stavka); null ako nema.</summary>
		public CTarifa FindAktivnaTarifa()
		{
			return Prva(CSQLKonekcija.Procitaj("SELECT Tarifa, TarifaIme, Procent FROM Tarifa WHERE Aktivna = 'D'"));
		}

		/// <summary>Tarifata so sifrata; null ako ja nema.</summary>
		public CTarifa VratiTarifaPoSifra(string sifra)
		{
			return Prva(CSQLKonekcija.Procitaj("SELECT Tarifa, TarifaIme, Procent FROM Tarifa WHERE trim(Tarifa) = trim(@p0)", sifra));
		}

		private CTarifa Prva(DataTable tabela)
		{
			if (tabela.Rows.Count == 0)
				return null;
			return new CTarifa(tabela.Rows[0]);
		}
	}
}
