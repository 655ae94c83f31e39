using System;
using System.Data;

namespace evveVio.Common
{
	/// <summary>
	/// Danocna tarifa: sifra, ime i procent na DDV.
	/// </summary>
	public class CTarifa
	{
		private string m_tarifa = string.Empty;
		private string m_tarifaIme = string.Empty;
		private float m_procent = 0f;

		public CTarifa()
		{
		}

		/// <summary>Od red so kolonite Tarifa, TarifaIme i Procent.</summary>
		public CTarifa(DataRow red)
		{
			m_tarifa = red["Tarifa"].ToString();
			m_tarifaIme = red["TarifaIme"].ToString();
			m_procent = Convert.ToSingle(red["Procent"]);
		}

		public string Tarifa
		{
			get { return m_tarifa; }
			set { m_tarifa = value; }
		}

		public string TarifaIme
		{
			get { return m_tarifaIme; }
		}

		public float Procent
		{
			get { return m_procent; }
			set { m_procent = value; }
		}
	}
}
