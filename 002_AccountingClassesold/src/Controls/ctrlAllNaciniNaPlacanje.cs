/*
 * Offers payment methods, CPlacanje objects, in a pick list that inherits its ListView and actions
 * from ctrlAllLista. The constructor renames the inherited list and adds the Code and
 * NacinNaPlacanje columns. Initialize fills the list from a CColPlacanje through NapolniLista,
 * with Red supplying the code and name for each row. Each base hook is overridden to raise one
 * event, and the selection event carries the chosen code.
 */
using System;
using evveVio.Common;
using ObjectX.IServices.MultiLang;

namespace Accounting
{
	/// <summary>
	/// Lista za izbor na nacin na placanje.
	/// </summary>
	public class ctrlAllNaciniNaPlacanje : ctrlAllLista
	{
		public System.Windows.Forms.ListView lstViewAllPlacanje;

		public event MoveInAllPalcanjaEventHandler MoveInAll;
		public event SelectFromAllPlacanjaEventHandler SelectOneofAllPlacanja;
		public event EscapeFromPlacanjeEventHandler EscapeFromPlacanja;
		public event NewPlacanjeEventHandler NewPlacanje;

		public ctrlAllNaciniNaPlacanje()
		{
			// This is only a second reference to the inherited lstViewLista; both fields reach one
			// control.
			lstViewAllPlacanje = lstViewLista;
			lstViewAllPlacanje.Name = "lstViewAllPlacanje";
			this.Name = "ctrlAllNaciniNaPlacanje";
			DodajKolona(Lang.GetString("Code"), 70);
			DodajKolona(Lang.GetString("NacinNaPlacanje"), 230);
		}

		public void Initialize(CColPlacanje coll)
		{
			NapolniLista(coll);
		}

		protected override string[] Red(object objekt)
		{
			CPlacanje placanje = (CPlacanje)objekt;
			// The two texts follow the column order set in the constructor, code first; an item
			// that is not a CPlacanje makes the cast throw InvalidCastException.
			return new string[] { placanje.Placanje, placanje.PlacanjeIme };
		}

		protected override void OnIzbor(string sifra)
		{
			if (SelectOneofAllPlacanja != null)
				SelectOneofAllPlacanja(this, new SelectFromAllPlacanjaEventArgs(sifra));
		}

		protected override void OnIzlez()
		{
			// Without a subscriber the escape is ignored here; the event args carry no data.
			if (EscapeFromPlacanja != null)
				EscapeFromPlacanja(this, new EscapeFromPlacanjeEventArgs());
		}

		protected override void OnNov()
		{
			if (NewPlacanje != null)
				NewPlacanje(this, new NewPlacanjeEventArgs());
		}

		protected override void OnPomestuvanje()
		{
			if (MoveInAll != null)
				MoveInAll(this, new MoveInAllPalcanjaEventArgs());
		}
	}

	#region ##### Event handling classes #####

	public delegate void MoveInAllPalcanjaEventHandler(object sender, MoveInAllPalcanjaEventArgs arg);
	public delegate void SelectFromAllPlacanjaEventHandler(object sender, SelectFromAllPlacanjaEventArgs arg);
	public delegate void EscapeFromPlacanjeEventHandler(object sender, EscapeFromPlacanjeEventArgs arg);
	public delegate void NewPlacanjeEventHandler(object sender, NewPlacanjeEventArgs arg);

	public class MoveInAllPalcanjaEventArgs : EventArgs
	{
	}

	public class SelectFromAllPlacanjaEventArgs : EventArgs
	{
		private string m_placanje;

		public SelectFromAllPlacanjaEventArgs(string placanje)
		{
			m_placanje = placanje;
		}

		/// <summary>Sifrata na izbraniot nacinot na placanje.</summary>
		public string Placanje
		{
			get { return m_placanje; }
		}
	}

	public class EscapeFromPlacanjeEventArgs : EventArgs
	{
	}

	public class NewPlacanjeEventArgs : EventArgs
	{
	}

	#endregion
}
