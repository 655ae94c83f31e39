namespace evveVio.Common
{
	/// <summary>
	/// Stavka na prodazba ili faktura: proizvod, kolicina, tarifa, rabat i cena.
	/// Cenata se vnesuva so DDV (ProdaznaCenaSoDDV) ili bez DDV (ProdaznaCenaBezDDV); drugata sleduva od procentot na tarifata.
	/// </summary>
	public class CStavka
	{
		private CProizvod m_proizvod = new CProizvod();
		private float m_kolicina = 0f;
		private string m_tarifa = string.Empty;
		private float m_tarifaProcent = 0f;
		private float m_rabatProcent = 0f;
		private float m_cena = 0f;
		private bool m_cenaSoDDV = true;
		private bool m_artikalDDV = false;
		private bool m_isDenarska = true;

		public CProizvod Proizvod
		{
			get { return m_proizvod; }
			set { m_proizvod = value; }
		}

		public float Kolicina
		{
			get { return m_kolicina; }
			set { m_kolicina = value; }
		}

		public string Tarifa
		{
			get { return m_tarifa; }
			set { m_tarifa = value; }
		}

		public float TarifaProcent
		{
			get { return m_tarifaProcent; }
			set { m_tarifaProcent = value; }
		}

		public float RabatProcent
		{
			get { return m_rabatProcent; }
			set { m_rabatProcent = value; }
		}

		public bool ArtikalDDV
		{
			get { return m_artikalDDV; }
			set { m_artikalDDV = value; }
		}

		public bool IsDenarska
		{
			get { return m_isDenarska; }
			set { m_isDenarska = value; }
		}

		#region Ceni i iznosi
		/// <summary>Edinecnata cena so DDV.</summary>
		public float ProdaznaCenaSoDDV
		{
			get { return m_cenaSoDDV ? m_cena : m_cena * (1 + m_tarifaProcent / 100); }
			set
			{
				m_cena = value;
				m_cenaSoDDV = true;
			}
		}

		/// <summary>Edinecnata cena bez DDV.</summary>
		public float ProdaznaCenaBezDDV
		{
			get { return m_cenaSoDDV ? m_cena / (1 + m_tarifaProcent / 100) : m_cena; }
			set
			{
				m_cena = value;
				m_cenaSoDDV = false;
			}
		}

		/// <summary>Edinecnata cena so DDV.</summary>
		public float ProdaznaCena
		{
			get { return ProdaznaCenaSoDDV; }
		}

		/// <summary>Edinecnata cena so DDV po rabatot na stavkata.</summary>
		public float CenaSoRabat
		{
			get { return ProdaznaCena * (1 - m_rabatProcent / 100); }
		}

		/// <summary>Iznosot na stavkata bez DDV (po rabatot).</summary>
		public float Neto
		{
			get { return m_kolicina * ProdaznaCenaBezDDV * (1 - m_rabatProcent / 100); }
		}

		/// <summary>DDV na stavkata.</summary>
		public float DDVPoStavka
		{
			get { return Neto * m_tarifaProcent / 100; }
		}

		/// <summary>Iznosot na stavkata so DDV (po rabatot).</summary>
		public float Iznos
		{
			get { return m_kolicina * CenaSoRabat; }
		}
		#endregion
	}
}
