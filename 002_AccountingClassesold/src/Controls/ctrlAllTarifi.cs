/*
 * Presents tariffs, CTarifa objects, in a three-column pick list built on ctrlAllLista, with
 * columns for tariff code, description and percent. Initialize passes a CColTarifa to
 * NapolniLista, and Red supplies the three texts for each item. The base hooks are overridden to
 * raise SelectOneofAllTarifi with the chosen code, or EscapeFromTarifi, NewTarifi and MoveInAll,
 * each only when subscribed.
 */
using System;
using evveVio.Common;
using ObjectX.IServices.MultiLang;

namespace Accounting
{
	/// <summary>
	/// Lista za izbor na tarifa (sifra, ime, procent).
	/// </summary>
	public class ctrlAllTarifi : ctrlAllLista
	{
		public System.Windows.Forms.ListView lstViewAllTarifi;

		public event SelectFromAllTarifiEventHandler SelectOneofAllTarifi;
		public event EscapeFromTarifiEventHandler EscapeFromTarifi;
		public event MoveInAllTarifiEventHandler MoveInAll;
		public event NewTarifiEventHandler NewTarifi;

		public ctrlAllTarifi()
		{
			// Shares the inherited lstViewLista rather than creating a list; the new Name applies
			// to that one control.
			lstViewAllTarifi = lstViewLista;
			lstViewAllTarifi.Name = "lstViewAllTarifi";
			this.Name = "ctrlAllTarifi";
			DodajKolona(Lang.GetString("Tarifa"), 110);
			DodajKolona(Lang.GetString("Opis"), 380);
			DodajKolona(Lang.GetString("Procent"), 110);
		}

		public void Initialize(CColTarifa coll)
		{
			NapolniLista(coll);
		}

		protected override string[] Red(object objekt)
		{
			CTarifa ta = (CTarifa)objekt;
			// String concatenation formats Procent with its ToString, so a Procent of 18 shows as
			// 18%; the order must match the Tarifa, Opis and Procent columns.
			return new string[] { ta.Tarifa, ta.TarifaIme, ta.Procent + "%" };
		}

		protected override void OnIzbor(string sifra)
		{
			// The code reaches subscribers untouched; with none attached the selection is dropped.
			if (SelectOneofAllTarifi != null)
				SelectOneofAllTarifi(this, new SelectFromAllTarifiEventArgs(sifra));
		}

		protected override void OnIzlez()
		{
			if (EscapeFromTarifi != null)
				EscapeFromTarifi(this, new EscapeFromTarifiEventArgs());
		}

		protected override void OnNov()
		{
			if (NewTarifi != null)
				NewTarifi(this, new NewTarifiEventArgs());
		}

		protected override void OnPomestuvanje()
		{
			if (MoveInAll != null)
				MoveInAll(this, new MoveInAllTarifiEventArgs());
		}
	}

	#region ##### Event handling classes #####

	public class SelectFromAllTarifiEventArgs : EventArgs
	{
		private string m_tarifi;

		public SelectFromAllTarifiEventArgs(string tarifi)
		{
			m_tarifi = tarifi;
		}

		/// <summary>Sifrata na izbranata tarifa.</summary>
		public string Tarifi
		{
			get { return m_tarifi; }
		}
	}

	public class EscapeFromTarifiEventArgs : EventArgs
	{
	}

	public class MoveInAllTarifiEventArgs : EventArgs
	{
	}

	public class NewTarifiEventArgs : EventArgs
	{
	}

	public delegate void SelectFromAllTarifiEventHandler(object sender, SelectFromAllTarifiEventArgs arg);
	public delegate void EscapeFromTarifiEventHandler(object sender, EscapeFromTarifiEventArgs arg);
	public delegate void MoveInAllTarifiEventHandler(object sender, MoveInAllTarifiEventArgs arg);
	public delegate void NewTarifiEventHandler(object sender, NewTarifiEventArgs arg);

	#endregion
}
