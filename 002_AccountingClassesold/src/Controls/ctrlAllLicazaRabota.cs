/*
 * Lists persons for work, CLice objects, in a two-column pick list derived from ctrlAllLista. The
 * constructor reuses the base ListView as lstViewAllLica and adds the Code and Lice columns.
 * Initialize hands a CColLice to NapolniLista, and Red maps each item to its Lice and LiceIme.
 * Overrides of the base hooks raise SelectOneofAllLica with the chosen code, or EscapeFromLica,
 * NewLice or MoveInAll.
 */
using System;
using evveVio.Common;
using ObjectX.IServices.MultiLang;

namespace Accounting
{
	/// <summary>
	/// Lista za izbor na lice za rabota (fakturant).
	/// </summary>
	public class ctrlAllLicazaRabota : ctrlAllLista
	{
		public System.Windows.Forms.ListView lstViewAllLica;

		public event MoveInAllLicaEventHandler MoveInAll;
		public event SelectFromAllLicaEventHandler SelectOneofAllLica;
		public event EscapeFromLicaEventHandler EscapeFromLica;
		public event NewLiceEventHandler NewLice;

		public ctrlAllLicazaRabota()
		{
			// This is an alias for the base's lstViewLista, not a second list, so both names reach
			// the same control.
			lstViewAllLica = lstViewLista;
			lstViewAllLica.Name = "lstViewAllLica";
			this.Name = "ctrlAllLicazaRabota";
			DodajKolona(Lang.GetString("Code"), 70);
			DodajKolona(Lang.GetString("Lice"), 230);
		}

		public void Initialize(CColLice coll)
		{
			NapolniLista(coll);
		}

		protected override string[] Red(object objekt)
		{
			// An item of any other type makes this cast throw InvalidCastException.
			CLice lice = (CLice)objekt;
			return new string[] { lice.Lice, lice.LiceIme };
		}

		protected override void OnIzbor(string sifra)
		{
			// The event fires only if someone subscribed, and the code reaches handlers exactly as
			// the base passed it, without trimming.
			if (SelectOneofAllLica != null)
				SelectOneofAllLica(this, new SelectFromAllLicaEventArgs(sifra));
		}

		protected override void OnIzlez()
		{
			if (EscapeFromLica != null)
				EscapeFromLica(this, new EscapeFromLicaEventArgs());
		}

		protected override void OnNov()
		{
			if (NewLice != null)
				NewLice(this, new NewLiceEventArgs());
		}

		protected override void OnPomestuvanje()
		{
			if (MoveInAll != null)
				MoveInAll(this, new MoveInAllLicaEventArgs());
		}
	}

	#region ##### Event handling classes #####

	public delegate void MoveInAllLicaEventHandler(object sender, MoveInAllLicaEventArgs arg);
	public delegate void SelectFromAllLicaEventHandler(object sender, SelectFromAllLicaEventArgs arg);
	public delegate void EscapeFromLicaEventHandler(object sender, EscapeFromLicaEventArgs arg);
	public delegate void NewLiceEventHandler(object sender, NewLiceEventArgs arg);

	public class MoveInAllLicaEventArgs : EventArgs
	{
	}

	public class SelectFromAllLicaEventArgs : EventArgs
	{
		private string m_lice;

		public SelectFromAllLicaEventArgs(string lice)
		{
			m_lice = lice;
		}

		/// <summary>Sifrata na izbraniot liceto.</summary>
		public string Lice
		{
			get { return m_lice; }
		}
	}

	public class EscapeFromLicaEventArgs : EventArgs
	{
	}

	public class NewLiceEventArgs : EventArgs
	{
	}

	#endregion
}
