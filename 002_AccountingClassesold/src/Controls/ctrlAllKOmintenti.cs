/*
 * Shows komintenti in a pick list built on ctrlAllLista and turns the base's overridable actions
 * into this control's own events. The constructor reuses the base ListView under a new name and
 * adds the Code and Komintent columns. Initialize passes a CColKomintent to NapolniLista, and Red
 * turns each item into texts in that column order. Each of the four overrides raises one event,
 * and only SelectOneOffAllKomintenti carries data, the chosen sifra.
 */
using System;
using evveVio.Common;
using ObjectX.IServices.MultiLang;

namespace Accounting
{
	/// <summary>
	/// Lista za izbor na komintent (sifra, ime); ja koristat izleznata faktura i prozorecot na komintentite.
	/// </summary>
	public class ctrlAllKOmintenti : ctrlAllLista
	{
		/// <summary>
		/// Points at the same ListView as the base's lstViewLista, so renaming it here renames that
		/// one control.
		/// </summary>
		public System.Windows.Forms.ListView lstViewAllKomintenti;

		public event MoveInAllKomintentiEventHandler MoveInAll;
		public event SelectFromAllKomintentiEventHandler SelectOneOffAllKomintenti;
		public event EscapeFromKomintentiEventHandler EscapeFromKomintenti;
		public event NewKomintentEventHandler NewKomintent;

		public ctrlAllKOmintenti()
		{
			lstViewAllKomintenti = lstViewLista;
			lstViewAllKomintenti.Name = "lstViewAllKomintenti";
			this.Name = "ctrlAllKOmintenti";
			DodajKolona(Lang.GetString("Code"), 90);
			DodajKolona(Lang.GetString("Komintent"), 210);
		}

		public void Initialize(CColKomintent coll)
		{
			NapolniLista(coll);
		}

		protected override string[] Red(object objekt)
		{
			// Throws InvalidCastException for any item that is not a CKomintent;
			// CColKomintent.Initialize only adds CKomintent objects.
			CKomintent komintent = (CKomintent)objekt;
			return new string[] { komintent.Sifra, komintent.Ime };
		}

		protected override void OnIzbor(string sifra)
		{
			// Each On method raises its event only when a handler is attached, so with no
			// subscriber the action does nothing.
			if (SelectOneOffAllKomintenti != null)
				SelectOneOffAllKomintenti(this, new SelectFromAllKomintentiEventArgs(sifra));
		}

		protected override void OnIzlez()
		{
			if (EscapeFromKomintenti != null)
				EscapeFromKomintenti(this, new EscapeFromKomintentiEventArgs());
		}

		protected override void OnNov()
		{
			if (NewKomintent != null)
				NewKomintent(this, new NewKomintentEventArgs());
		}

		protected override void OnPomestuvanje()
		{
			if (MoveInAll != null)
				MoveInAll(this, new MoveInAllKomintentiEventArgs());
		}
	}

	#region ##### Event handling classes #####

	public delegate void MoveInAllKomintentiEventHandler(object sender, MoveInAllKomintentiEventArgs arg);
	public delegate void SelectFromAllKomintentiEventHandler(object sender, SelectFromAllKomintentiEventArgs arg);
	public delegate void EscapeFromKomintentiEventHandler(object sender, EscapeFromKomintentiEventArgs arg);
	public delegate void NewKomintentEventHandler(object sender, NewKomintentEventArgs arg);

	public class MoveInAllKomintentiEventArgs : EventArgs
	{
	}

	public class SelectFromAllKomintentiEventArgs : EventArgs
	{
		private string m_komintent;

		public SelectFromAllKomintentiEventArgs(string komintent)
		{
			m_komintent = komintent;
		}

		/// <summary>Sifrata na izbraniot komintentot.</summary>
		public string Komintent
		{
			get { return m_komintent; }
		}
	}

	public class EscapeFromKomintentiEventArgs : EventArgs
	{
	}

	public class NewKomintentEventArgs : EventArgs
	{
	}

	#endregion
}
