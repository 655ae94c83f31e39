/*
 * Product picker list built on the shared list control. It shows code, name, unit, sale price and
 * tariff for each product in a collection. It turns the list's selection, escape, new and movement
 * hooks into this control's own events. Initialize fills the list, and each event is raised only
 * when a handler is attached.
 */
using System;
using System.Globalization;
using Accounting;
using evveVio.Common;
using ObjectX.IServices.MultiLang;

namespace evveVio.Maloprodazba.Prodazba
{
	/// <summary>
	/// Lista za izbor na proizvod (sifra, ime, edinecna merka, cena, tarifa); ja koristat prodazbata i stavkite na fakturata.
	/// </summary>
	public class ctrlAllProizvodi : ctrlAllLista
	{
		public System.Windows.Forms.ListView lstViewAllProizvodi;

		public event MoveInAllProizvodiEventHandler MoveInAll;
		public event SelectFromAllProizvodiEventHandler SelectOneOffAllProizvodi;
		public event EscapeFromProizvodiEventHandler EscapeFromProizvodi;
		public event NewProizvodEventHandler NewProizvod;

		public ctrlAllProizvodi()
		{
			// The base list is exposed and renamed, so callers can find it by the name
			// lstViewAllProizvodi.
			lstViewAllProizvodi = lstViewLista;
			lstViewAllProizvodi.Name = "lstViewAllProizvodi";
			this.Name = "ctrlAllProizvodi";
			// Column order here must match the order of the strings returned by Red.
			DodajKolona(Lang.GetString("Code"), 110);
			DodajKolona(Lang.GetString("Proizvod"), 380);
			DodajKolona(Lang.GetString("EM"), 70);
			DodajKolona(Lang.GetString("PrCena"), 120);
			DodajKolona(Lang.GetString("Tarifa"), 90);
		}

		public void Initialize(CCollProizvod coll)
		{
			NapolniLista(coll);
		}

		protected override string[] Red(object objekt)
		{
			// Every object given to the list must be a CProizvod, or the cast throws.
			CProizvod proizvod = (CProizvod)objekt;
			// The price uses N2 in invariant culture, so 1234.5 shows as 1,234.50. The tariff
			// shows its percent with a % sign appended.
			return new string[] { proizvod.ProizvodSifra, proizvod.ProizvodIme, proizvod.Edmerka.Edmerka,
				proizvod.ProdaznaCena.ToString("N2", CultureInfo.InvariantCulture), proizvod.Tarifa.Procent + "%" };
		}

		protected override void OnIzbor(string sifra)
		{
			if (SelectOneOffAllProizvodi != null)
				SelectOneOffAllProizvodi(this, new SelectFromAllProizvodiEventArgs(sifra));
		}

		protected override void OnIzlez()
		{
			if (EscapeFromProizvodi != null)
				EscapeFromProizvodi(this, new EscapeFromProizvodiEventArgs());
		}

		protected override void OnNov()
		{
			if (NewProizvod != null)
				NewProizvod(this, new NewProizvodEventArgs());
		}

		protected override void OnPomestuvanje()
		{
			if (MoveInAll != null)
				MoveInAll(this, new MoveInAllProizvodiEventArgs());
		}
	}

	#region ##### Event handling classes #####

	/// <summary>
	/// The move, escape and new events carry no data; the handler only learns that the action
	/// happened.
	/// </summary>
	public class MoveInAllProizvodiEventArgs : EventArgs
	{
	}

	public class SelectFromAllProizvodiEventArgs : EventArgs
	{
		private string m_proizvod;

		public SelectFromAllProizvodiEventArgs(string proizvod)
		{
			m_proizvod = proizvod;
		}

		/// <summary>Sifrata na izbraniot proizvod.</summary>
		public string Proizvod
		{
			get { return m_proizvod; }
		}
	}

	public class EscapeFromProizvodiEventArgs : EventArgs
	{
	}

	public class NewProizvodEventArgs : EventArgs
	{
	}

	#endregion
}
