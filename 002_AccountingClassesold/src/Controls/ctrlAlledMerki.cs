/*
 * Shows units of measure in a two-column list built on ctrlAllLista and turns that list's hook
 * methods into unit-specific events. Initialize passes a CColEdmerka to NapolniLista, and Red
 * turns each item into a row of code and name, in the order the constructor added the columns.
 * OnIzbor, OnIzlez, OnNov and OnPomestuvanje each raise one event. Only OnIzbor passes data: the
 * chosen code, inside SelectFromAllEdMerkiEventArgs.
 */
using System;
using evveVio.Common;
using ObjectX.IServices.MultiLang;

namespace Accounting
{
	/// <summary>
	/// Lista za izbor na edinecna merka (sifra, ime).
	/// </summary>
	public class ctrlAlledMerki : ctrlAllLista
	{
		public System.Windows.Forms.ListView lstViewAllMerki;

		public event EscapeFromEdMerkiEventHandler EscapeFromMerki;
		public event SelectFromAllEdMerkiEventHandler SelectOneofAllEdMerki;
		public event MoveInAllEdMerkiEventHandler MoveInAll;
		public event NewEdMerkaEventHandler NewEdMerka;

		public ctrlAlledMerki()
		{
			// The base list is exposed under a public, unit-specific name; both fields refer to
			// the same ListView, so renaming it here renames the base list too.
			lstViewAllMerki = lstViewLista;
			lstViewAllMerki.Name = "lstViewAllMerki";
			this.Name = "ctrlAlledMerki";
			// The column order must match the array returned by Red: code at width 110, then
			// description at width 490.
			DodajKolona(Lang.GetString("EM"), 110);
			DodajKolona(Lang.GetString("Opis"), 490);
		}

		public void Initialize(CColEdmerka coll)
		{
			NapolniLista(coll);
		}

		protected override string[] Red(object objekt)
		{
			// The cast throws InvalidCastException if the collection holds anything other than
			// CEdmerka.
			CEdmerka merka = (CEdmerka)objekt;
			return new string[] { merka.Edmerka, merka.EdmerkaIme };
		}

		protected override void OnIzbor(string sifra)
		{
			// Each hook raises its event only when a handler is attached, so with no subscriber
			// the hook does nothing instead of throwing.
			if (SelectOneofAllEdMerki != null)
				SelectOneofAllEdMerki(this, new SelectFromAllEdMerkiEventArgs(sifra));
		}

		protected override void OnIzlez()
		{
			if (EscapeFromMerki != null)
				EscapeFromMerki(this, new EscapeFromEdMerkiEventArgs());
		}

		protected override void OnNov()
		{
			if (NewEdMerka != null)
				NewEdMerka(this, new NewEdMerkaEventArgs());
		}

		protected override void OnPomestuvanje()
		{
			if (MoveInAll != null)
				MoveInAll(this, new MoveInAllEdMerkiEventArgs());
		}
	}

	#region ##### Event handling classes #####

	/// <summary>
	/// Carries the code of the chosen unit; the other three event-args classes carry nothing.
	/// </summary>
	public class SelectFromAllEdMerkiEventArgs : EventArgs
	{
		private string m_merka;

		public SelectFromAllEdMerkiEventArgs(string merka)
		{
			m_merka = merka;
		}

		/// <summary>Sifrata na izbranata edinecna merka.</summary>
		public string Merka
		{
			get { return m_merka; }
		}
	}

	public class EscapeFromEdMerkiEventArgs : EventArgs
	{
	}

	public class MoveInAllEdMerkiEventArgs : EventArgs
	{
	}

	public class NewEdMerkaEventArgs : EventArgs
	{
	}

	public delegate void EscapeFromEdMerkiEventHandler(object sender, EscapeFromEdMerkiEventArgs arg);
	public delegate void SelectFromAllEdMerkiEventHandler(object sender, SelectFromAllEdMerkiEventArgs arg);
	public delegate void MoveInAllEdMerkiEventHandler(object sender, MoveInAllEdMerkiEventArgs arg);
	public delegate void NewEdMerkaEventHandler(object sender, NewEdMerkaEventArgs arg);

	#endregion
}
