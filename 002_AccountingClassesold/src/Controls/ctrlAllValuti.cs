/*
 * Displays currencies, CValuti objects, in a pick list based on ctrlAllLista, with code, name and
 * rate columns. Initialize hands a CColValuti to NapolniLista, and Red formats each currency into
 * the three column texts. A CColValuti whose own Initialize was never called has no items, so the
 * list stays empty. The base hooks are overridden to raise selection, escape, new and move events,
 * and only the selection carries data, the chosen code.
 */
using System;
using evveVio.Common;
using ObjectX.IServices.MultiLang;

namespace Accounting
{
	/// <summary>
	/// Lista za izbor na valuta (oznaka, ime, kurs).
	/// </summary>
	public class ctrlAllValuti : ctrlAllLista
	{
		public System.Windows.Forms.ListView lstViewAllValuti;

		public event MoveInAllValutiEventHandler MoveInAll;
		public event SelectFromAllValutiEventHandler SelectOneofAllValuti;
		public event EscapeFromValutiEventHandler EscapeFromValuti;
		public event NewValutiEventHandler NewValuta;

		public ctrlAllValuti()
		{
			// This is another reference to the inherited lstViewLista, so renaming it renames the
			// base list.
			lstViewAllValuti = lstViewLista;
			lstViewAllValuti.Name = "lstViewAllValuti";
			this.Name = "ctrlAllValuti";
			DodajKolona(Lang.GetString("Valuta"), 70);
			DodajKolona(Lang.GetString("ValutaIme"), 150);
			DodajKolona(Lang.GetString("Kurs"), 80);
		}

		public void Initialize(CColValuti coll)
		{
			NapolniLista(coll);
		}

		protected override string[] Red(object objekt)
		{
			CValuti valuta = (CValuti)objekt;
			// float.ToString uses the current culture, so a Kurs of 61.5 shows as 61,5 where the
			// comma is the decimal separator; an item that is not a CValuti makes the cast throw.
			return new string[] { valuta.Valuta, valuta.ValutaIme, valuta.Kurs.ToString() };
		}

		protected override void OnIzbor(string sifra)
		{
			// Nothing happens when no handler is attached.
			if (SelectOneofAllValuti != null)
				SelectOneofAllValuti(this, new SelectFromAllValutiEventArgs(sifra));
		}

		protected override void OnIzlez()
		{
			if (EscapeFromValuti != null)
				EscapeFromValuti(this, new EscapeFromValutiEventArgs());
		}

		protected override void OnNov()
		{
			if (NewValuta != null)
				NewValuta(this, new NewValutiEventArgs());
		}

		protected override void OnPomestuvanje()
		{
			if (MoveInAll != null)
				MoveInAll(this, new MoveInAllValutiEventArgs());
		}
	}

	#region ##### Event handling classes #####

	public delegate void MoveInAllValutiEventHandler(object sender, MoveInAllValutiEventArgs arg);
	public delegate void SelectFromAllValutiEventHandler(object sender, SelectFromAllValutiEventArgs arg);
	public delegate void EscapeFromValutiEventHandler(object sender, EscapeFromValutiEventArgs arg);
	public delegate void NewValutiEventHandler(object sender, NewValutiEventArgs arg);

	public class MoveInAllValutiEventArgs : EventArgs
	{
	}

	public class SelectFromAllValutiEventArgs : EventArgs
	{
		private string m_valuta;

		public SelectFromAllValutiEventArgs(string valuta)
		{
			m_valuta = valuta;
		}

		/// <summary>Sifrata na izbraniot valutata.</summary>
		public string Valuta
		{
			get { return m_valuta; }
		}
	}

	public class EscapeFromValutiEventArgs : EventArgs
	{
	}

	public class NewValutiEventArgs : EventArgs
	{
	}

	#endregion
}
