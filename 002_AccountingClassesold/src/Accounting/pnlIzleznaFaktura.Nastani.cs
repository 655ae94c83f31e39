/*
 * Event handlers for the pnlIzleznaFaktura control, covering the pStavka editor, the komintent,
 * faktura, lica, placanja and valuti pickers, the button group and the list navigation buttons.
 * Most picker handlers work the same way: they hide the picker panel, look the chosen code up
 * through an evveVio.Common finder, fill a text box and its label, move focus and often send a Tab
 * keystroke so the next field's own handling runs. The flags m_firmaSifra and m_posrednikSifra
 * decide which field a komintent choice fills, and both are cleared on every escape or selection.
 * Loading a saved faktura sets m_snimeniGeneralii and m_snimenaFaktura, wraps the DodajStavka and
 * PresmetajJaFakturata calls in m_ceniOdSnimenaFaktura, and maps the stored fiscal status to a
 * button status.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using evveVio.Common;
using evveVio.Controls;
using evveVio.SQLConnection;
using OTypes;
using ObjectX;
using ObjectX.Core;
using ObjectX.IServices;
using ObjectX.IServices.MultiLang;
using MultiLang = ObjectX.IServices.MultiLang;

namespace Accounting
{
	public partial class pnlIzleznaFaktura : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// fakturaExcel is disposed and set to null before EscapeFromIzleznafaktura is raised; the
		/// event is invoked directly, so a handler must be attached.
		/// </summary>
		private void btnIzlez_Click (object sender, System.EventArgs e)
		{
			fakturaExcel.Dispose();
			fakturaExcel = null;
			EscapeFromIzleznafaktura.Invoke(this, null);
		}

		#region Events

		/// <summary>
		/// When pStavka.Korekcija is set, the entry and its index go to KoregirajStavka; otherwise
		/// DodajStavka appends it and the new last entry is selected. Both paths call
		/// PresmetajJaFakturata, and pStavka is then closed and disposed, so each later edit needs
		/// a new pStavka instance.
		/// </summary>
		private void pStavka_SendStavka(object sender, SendStavkaEventArgs arg)
		{
			this.m_grpFaktura.Enabled = true;
			if (pStavka.Korekcija == true)
			{
				m_lstStavki.Enabled = true;
				KoregirajStavka(arg.Stavka, arg.IndexStavka);
				PresmetajJaFakturata();
			}
			else
			{
				DodajStavka(arg.Stavka);
				m_lstStavki.Enabled = true;
				m_lstStavki.Update();
				m_lstStavki.Refresh();
				// count is taken after the add, so Items[count - 1] is the new last entry; with
				// three entries after DodajStavka, Items[2] is selected and focused.
				int count = m_lstStavki.Items.Count;
				m_lstStavki.Focus();
				this.ActiveControl = m_lstStavki;

				if (m_lstStavki.Items.Count != 0)
				{	
					m_lstStavki.Items[count - 1].Selected = true;
					m_lstStavki.Items[count - 1].Focused = true;
				} 
				PresmetajJaFakturata();
			}
			pStavka.Close();
			pStavka.Dispose();
			pnlListViewButton.Enabled = true;
			grpBoxListView.BackColor = Color.FromArgb(clrDrkR, clrDrkG, clrDrkB);
		}

		/// <summary>
		/// Restores the same controls as pStavka_SendStavka without adding anything, and shows
		/// lblPressInsert again only when the list is still empty.
		/// </summary>
		private void pStavka_ClosePnlStavka(object sender, ClosePnlEventArgs arg)
		{
			pStavka.Close();
			pStavka.Dispose();
			this.m_grpFaktura.Enabled = true;
			m_lstStavki.Enabled = true;
			grpBoxListView.BackColor = Color.FromArgb(clrDrkR, clrDrkG, clrDrkB);
			pnlListViewButton.Enabled = true;
			if (m_lstStavki.Items.Count == 0)
				lblPressInsert.Visible = true;
		}

		private void ctraAllKom_MoveInAll(object sender, MoveInAllKomintentiEventArgs arg)
		{
		}

		private void ctraAllKom_NewKomintent(object sender, NewKomintentEventArgs arg)
		{
		}

		/// <summary>
		/// Focus goes back to the field that opened the picker; if neither flag is set, focus stays
		/// where it is.
		/// </summary>
		private void ctraAllKom_EscapeFromKomintenti(object sender, EscapeFromKomintentiEventArgs arg)
		{
			this.pnlAddCtrl.Visible = false;
			if (m_firmaSifra)
				txtFirmaSifra.Focus();
			else
				if (m_posrednikSifra)
					txtPosrednik.Focus();

			m_firmaSifra		= false;
			m_posrednikSifra	= false;
		}

		private void ctraAllKom_SelectOneOffAllKomintenti(object sender, SelectFromAllKomintentiEventArgs arg)
		{
			evveVio.Common.CVratiFirma firma = new CVratiFirma();
			// The code is trimmed, padded with five spaces and cut to five characters, so "AB" is
			// looked up as "AB   " and "ABCDEFG" as "ABCDE". The text box later receives the full
			// trimmed code, not this cut form.
			CSuccesfullNajde	nasao	= firma.FindFirma((arg.Komintent.Trim() + "     ").Substring(0, 5));
			if( nasao.Najde == true)
			{
				if (m_firmaSifra)
				{
					this.txtFirmaSifra.Text	= arg.Komintent.Trim();
					this.lblFirmaIme.Text = nasao.Opis.Trim();
					this.txtFirmaSifra.Focus();
				}
				else
					if (m_posrednikSifra)
				{
					this.txtPosrednik.Text	= arg.Komintent.Trim();
					this.lblPosrednik.Text = nasao.Opis.Trim();
					this.txtPosrednik.Focus();
				}
				// Tab is sent only when the firma was found, so the filled field is left as if the
				// user had tabbed out of it.
				System.Windows.Forms.SendKeys.Send("\t");
			}
			// The picker is hidden and both flags are cleared even when nothing was found, and no
			// message is shown in that case.
			this.pnlAddCtrl.Visible = false;
			m_firmaSifra		= false;
			m_posrednikSifra	= false;
		}

		/// <summary>
		/// Successful false means the lookup itself failed and gives a warning. Najde false does
		/// nothing, so the faktura list stays open.
		/// </summary>
		private void m_ctrlAllFakturi_SelectOneOffAllFAkturi(object sender, evveVio.SelectFromAllFakturiEventArgs arg)
		{
			evveVio.Common.CCheckIzleznaFaktura	nasao = new evveVio.Common.CCheckIzleznaFaktura();
			CSuccesfullNajde		najdi = nasao.FindIzleznaFaktura(arg.Faktura.Trim());

			if (najdi.Successful == false)
			{
				MessageBox.Show(MultiLang.Lang.GetString("messDBaseProblem"), MultiLang.Lang.GetString("messWarning"),
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.txtBrojFaktura.Focus();
				return;
			}
			if (najdi.Najde == true)
			{
				// The collection is reinitialized before FindIzleznaFaktura, so the search runs on
				// freshly loaded data.
				this.m_collIzlezFakturi.Initialize();
				this.m_IzleznaFaktura = this.m_collIzlezFakturi.FindIzleznaFaktura(arg.Faktura.Trim());

				// m_slobodenVnes picks the accepted type: only Izlezna_Faktura_SLV_Inter in that
				// mode, only Normalna_Izlezna_Faktura otherwise. Any other type gives the
				// fakturaDrugoMesto warning and leaves the picker open.
				if (m_slobodenVnes == true)
				{
					if (this.m_IzleznaFaktura.TipNaIzleznaFaktura != (int)TipFakturi.Izlezna_Faktura_SLV_Inter)
					{
						MessageBox.Show(MultiLang.Lang.GetString("fakturaDrugoMesto"), MultiLang.Lang.GetString("messWarning"),
										MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					else
					{
						// In this mode the entries come from FindStavkiSV and are added as stored,
						// with no product lookup.
						this.m_StavkiVoFaktura = this.m_collIzlezFakturi.FindStavkiSV(this.m_IzleznaFaktura.DocumentID);
						this.txtBrojFaktura.Text = arg.Faktura.Trim();
						this.txtBrojFaktura.Enabled = false;

						SendCurrentOperation.Invoke(this, new SendCurrentOperationEventArgs(" - (" + MultiLang.Lang.GetString("snimena") + ")"));
						// Both flags are set before ObjectToControl, so the loaded header is
						// treated as already saved.
						this.m_snimeniGeneralii = true;
						this.m_snimenaFaktura = true;
						this.ObjectToControl();
						// m_ceniOdSnimenaFaktura is true only while the saved entries are added
						// and PresmetajJaFakturata runs, and is cleared right after.
						m_ceniOdSnimenaFaktura = true;

						if (m_StavkiVoFaktura.Count != 0)
						{
							foreach(object obj in m_StavkiVoFaktura)
							{
								CStavka stavka = (CStavka)obj;
								this.DodajStavka(stavka);
							}
						}
						this.PresmetajJaFakturata();
						m_ceniOdSnimenaFaktura = false;

						// Zemi Fiskalen Status na Faktura
						evveVio.CVratiFiscalStatusFaktura vrati = new evveVio.CVratiFiscalStatusFaktura();
						string status = vrati.VratiFiskalenStatusFaktura(this.m_IzleznaFaktura.DocumentID);

						// "Fiskalizirana" gives dsFiskaliziraj and "Stornirana" gives dsEditPrint.
						// Any other value, null included, gives dsTempSaveAndFiscal.
						if( status == "Fiskalizirana")
						{
							this.m_grpButtonsIzleznaFaktura.Status =  DocumentStatus.dsFiskaliziraj;
						}
						else
						{
							if ( status == "Stornirana")
							{
								this.m_grpButtonsIzleznaFaktura.Status =  DocumentStatus.dsEditPrint;
							}
							else
								this.m_grpButtonsIzleznaFaktura.Status = DocumentStatus.dsTempSaveAndFiscal;
						}
						
						this.m_grpFaktura.Enabled = true;
						this.m_grpButtonsIzleznaFaktura.Focus();
						this.pnlAllFakturi.Visible = false;
					}
				}
				else
				{
					if (this.m_IzleznaFaktura.TipNaIzleznaFaktura != (int)TipFakturi.Normalna_Izlezna_Faktura)
					{
						MessageBox.Show(MultiLang.Lang.GetString("fakturaDrugoMesto"), MultiLang.Lang.GetString("messWarning"),
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					else
					{
						this.m_StavkiVoFaktura = this.m_collIzlezFakturi.FindStavki(this.m_IzleznaFaktura.DocumentID);
						this.txtBrojFaktura.Text = arg.Faktura.Trim();
						this.txtBrojFaktura.Enabled = false;

						SendCurrentOperation.Invoke(this, new SendCurrentOperationEventArgs(" - (" + MultiLang.Lang.GetString("snimena") + ")"));
						this.m_snimeniGeneralii = true;
						this.m_snimenaFaktura = true;
						this.ObjectToControl();
						m_ceniOdSnimenaFaktura = true;

						if (m_StavkiVoFaktura.Count != 0)
						{
							// Unlike the other branch, each entry's ProizvodIme and ArtikalDDV are
							// overwritten from the current product record before DodajStavka adds
							// it.
							CVratiProizvod vratiProizvod = new CVratiProizvod();
							foreach(object obj in m_StavkiVoFaktura)
							{
								CStavka stavka = (CStavka)obj;
								
								CProizvod proizvod = vratiProizvod.FindProizvod(stavka.Proizvod.ProizvodSifra.Trim());
								stavka.Proizvod.ProizvodIme	= proizvod.ProizvodIme;
								stavka.ArtikalDDV			= proizvod.PlatenDanok;
								this.DodajStavka(stavka);
							}
						}
						this.PresmetajJaFakturata();
						m_ceniOdSnimenaFaktura = false;

						// Zemi Fiskalen Status na Faktura
						evveVio.CVratiFiscalStatusFaktura vrati = new evveVio.CVratiFiscalStatusFaktura();
						string status = vrati.VratiFiskalenStatusFaktura(this.m_IzleznaFaktura.DocumentID);

						// Same status mapping as the other branch.
						if( status == "Fiskalizirana")
						{
							this.m_grpButtonsIzleznaFaktura.Status =  DocumentStatus.dsFiskaliziraj;
						}
						else
						{
							if ( status == "Stornirana")
							{
								this.m_grpButtonsIzleznaFaktura.Status =  DocumentStatus.dsEditPrint;
							}
							else
								this.m_grpButtonsIzleznaFaktura.Status = DocumentStatus.dsTempSaveAndFiscal;
						}
						
						this.m_grpFaktura.Enabled = true;
						this.m_grpButtonsIzleznaFaktura.Focus();
						this.pnlAllFakturi.Visible = false;
					}
				}
			}
		}

		/// <summary>
		/// Closes the faktura picker without loading anything and returns focus to the number
		/// field.
		/// </summary>
		private void m_ctrlAllFakturi_EscapeFromFakturi(object sender, evveVio.EscapeFromAllFakturiEventArgs arg)
		{
			this.pnlAllFakturi.Visible = false;
			this.txtBrojFaktura.Focus();
		}

		private void m_ctrlAllLica_EscapeFromLica(object sender, EscapeFromLicaEventArgs arg)
		{
			this.pnlAddAllLica.Visible = false;
			this.txtFakturantSifra.Focus();
		}

		private void m_ctrlAllLica_NewLice(object sender, NewLiceEventArgs arg)
		{
			
		}

		private void m_ctrlAllLica_SelectOneofAllLica(object sender, SelectFromAllLicaEventArgs arg)
		{
			pnlAddAllLica.Visible =false;
			evveVio.Common.CCheckLice cLice = new evveVio.Common.CCheckLice();
			// The code is padded with two spaces and cut to two characters, so "5" is looked up as
			// "5 ". The text box still gets arg.Lice unpadded.
			CSuccesfullNajde		najdi	= cLice.FindLice((arg.Lice + "  ").Substring(0, 2));

			// There are three outcomes: a lookup failure gives messDBaseProblem, a match fills the
			// field and tabs on, and no match gives nePostoiLice and selects the text for
			// retyping.
			if (najdi.Successful == false)
			{
				MessageBox.Show(MultiLang.Lang.GetString("messDBaseProblem"), MultiLang.Lang.GetString("messWarning"),
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.txtFakturantSifra.Focus();
			}
			else if (najdi.Najde == true)
			{			
				this.txtFakturantSifra.Text = arg.Lice;
				this.lblFakturant.Text = najdi.Opis.Trim();
				this.txtFakturantSifra.Focus();
				System.Windows.Forms.SendKeys.Send("\t");
			}
			else
			{
				MessageBox.Show(MultiLang.Lang.GetString("nePostoiLice"), MultiLang.Lang.GetString("messWarning"),
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.txtFakturantSifra.Focus();
				this.txtFakturantSifra.SelectAll();
			}
		}

		private void m_ctrlAllLica_MoveInAll(object sender, MoveInAllLicaEventArgs arg)
		{

		}

		private void m_ctrlAllPlacanja_EscapeFromPlacanja(object sender, EscapeFromPlacanjeEventArgs arg)
		{
			this.pnlAddAllPlacanja.Visible = false;
			this.txtNacinNaPlacanje.Focus();
		}

		private void m_ctrlAllPlacanja_NewPlacanje(object sender, NewPlacanjeEventArgs arg)
		{
			
		}

		private void m_ctrlAllPlacanja_SelectOneofAllPlacanja(object sender, SelectFromAllPlacanjaEventArgs arg)
		{
			pnlAddAllPlacanja.Visible =false;
			evveVio.Common.CVratiNacinNaPlacanje vrNacinPlacanje = new evveVio.Common.CVratiNacinNaPlacanje();
			// The same two-character padding and the same three outcomes as the lica picker, with
			// noNacinPlacanje as the message when nothing matches.
			CSuccesfullNajde		najdi	= vrNacinPlacanje.FindPlacanje((arg.Placanje + "  ").Substring(0, 2));

			if (najdi.Successful == false)
			{
				MessageBox.Show(MultiLang.Lang.GetString("messDBaseProblem"), MultiLang.Lang.GetString("messWarning"),
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.txtNacinNaPlacanje.Focus();
			}
			else if (najdi.Najde == true)
			{			
				this.txtNacinNaPlacanje.Text = arg.Placanje;
				this.lblNacinNaPlacanjeIme.Text = najdi.Opis.Trim();
				this.txtNacinNaPlacanje.Focus();
				System.Windows.Forms.SendKeys.Send("\t");
			}
			else
			{
				MessageBox.Show(MultiLang.Lang.GetString("noNacinPlacanje"), MultiLang.Lang.GetString("messWarning"),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.txtNacinNaPlacanje.Focus();
				this.txtNacinNaPlacanje.SelectAll();
			}
		}

		private void m_ctrlAllPlacanja_MoveInAll(object sender, MoveInAllPalcanjaEventArgs arg)
		{

		}

		private void m_ctrlAllValuti_EscapeFromValuti(object sender, EscapeFromValutiEventArgs arg)
		{
			this.pnlAddAllValuti.Visible = false;
			this.txtValuta.Focus();
		}

		private void m_ctrlAllValuti_SelectOneofAllValuti(object sender, SelectFromAllValutiEventArgs arg)
		{
			pnlAddAllValuti.Visible =false;
			evveVio.Common.CVratiValuta vrValuta = new evveVio.Common.CVratiValuta();
			// A null result means the currency was not found.
			CValuti nasao = vrValuta.FindValuta(arg.Valuta.Trim());

			if (nasao != null)
			{		
				this.txtValuta.Text = nasao.Valuta;
				this.txtKurs.Text = System.Convert.ToString(nasao.Kurs);
				// For the domestic currency the rate field is disabled and focus tabs on. For any
				// other currency PrikaziIzvozQuantity runs and the rate is left editable with
				// focus on it.
				if (nasao.Valuta	== this.m_domasnaValuta)
				{
					this.txtKurs.Enabled		= false;
					this.txtValuta.Focus();
					System.Windows.Forms.SendKeys.Send("\t");
				}
				else
				{
					this.PrikaziIzvozQuantity();
					this.txtKurs.Enabled = true;
					this.txtKurs.Focus();
				}
			}
			else
			{
				MessageBox.Show(MultiLang.Lang.GetString("noValuta"), MultiLang.Lang.GetString("messWarning"),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.txtValuta.Focus();
				this.txtValuta.SelectAll();
			}
		}

		private void m_ctrlAllValuti_NewValuta(object sender, NewValutiEventArgs arg)
		{
			
		}

		private void m_ctrlAllValuti_MoveInAll(object sender, MoveInAllValutiEventArgs arg)
		{
		}

		private void m_grpButtonsIzleznaFaktura_btnFakturaEvent(object source, ButtonsFakturaEventArgs arg)
		{
			// "_Click" is appended to the button name before matching, so "Snimi" runs
			// SaveIzleznaFaktura. Names that match no case are ignored.
			switch (arg.Name + "_Click")
			{					
				case "Generalii_Click":
					this.GeneraliiNaFaktura();
					break;
				case "Stavki_Click":
					this.StavkiVoFakturata();
					break;
				case "Snimi_Click":
					this.SaveIzleznaFaktura();
					break;
				case "Pecati_Click":
					this.PecatiFaktura();
					break;
				case "Fiskaliziraj_Click":
					this.Fiskaliziraj();
					break;
				case "SaveGeneral_Click":
					this.SaveGeneral();
					break;
				case "Storniraj_Click":
					this.Storniraj();
					break;
			}
		}

		private void m_grpButtonsIzleznaFaktura_EscFromButtonSaveGeneral(object source, EscFromButtonSaveGeneralEventArgs arg)
		{       
			// Header and footer are locked again and the status returns to dsDefault. Only when
			// the general data was never saved are the faktura object and its controls reset, and
			// the operation shown as new.
			this.m_grpHeaderFaktura.Enabled = false;
			this.m_grpFooterFaktura.Enabled = false;
			this.m_grpButtonsIzleznaFaktura.Status = DocumentStatus.dsDefault;

			this.BackColor					= Color.FromArgb(clrDrkR, clrDrkG, clrDrkB);
			this.m_grpHeaderFaktura.BackColor = Color.FromArgb(clrLgtR, clrLgtG, clrLgtB);
			this.m_grpFooterFaktura.BackColor = Color.FromArgb(clrLgtR, clrLgtG, clrLgtB);

			if (!m_snimeniGeneralii)
			{
				this.m_IzleznaFaktura.PraznaFaktura();
				this.ObjectToControl();
				SendCurrentOperation.Invoke(this, new SendCurrentOperationEventArgs(" - (" + MultiLang.Lang.GetString("nova") + ")"));
			}
		}

		private void m_grpButtonsIzleznaFaktura_EscFromButton(object source, EscFromButtonsEventArgs arg)
		{
			// m_frmIzlez_IzlezOdFaktura stores the answer in DaNe while the modal dialog is open,
			// so DaNe is read only after ShowDialog returns. If the dialog closes without raising
			// the event, DaNe keeps its earlier value.
			m_frmIzlez = new frmIzlez(MultiLang.Lang.GetString("newFaktura"), MultiLang.Lang.GetString("IzleznaFaktura"));
			m_frmIzlez.IzlezOdFaktura += new IzlezOdFakturaEventHandler(m_frmIzlez_IzlezOdFaktura);

			// The dialog is placed at an offset of 361, 100 from the list's position, converted to
			// screen coordinates.
			Point pnt = new Point(m_lstStavki.Location.X+361, m_lstStavki.Location.Y+100);
			m_frmIzlez.Location = this.PointToScreen(pnt);

			m_frmIzlez.ShowDialog();
			m_frmIzlez.Dispose();
			if (DaNe)
			{
				this.NovaPraznaFaktura();
			}
		}

		/// <summary>
		/// Re-enables the form for a new, empty faktura. The object is cleared before
		/// ObjectToControl, and txtBrojFaktura is emptied after it so the number field starts
		/// blank.
		/// </summary>
		private void NovaPraznaFaktura()
		{
			this.m_grpFaktura.Enabled = true;

			this.m_grpButtonsIzleznaFaktura.Status = DocumentStatus.dsNov;
			txtBrojFaktura.Enabled = true;
			txtBrojFaktura.Focus();
			m_IzleznaFaktura.PraznaFaktura();
			this.ObjectToControl();
			CTipNaDokument cp = Find_TipDokument("009");
			// nalog is 1 plus NalogEkstenzija over 100. The label shows its sign, a slash, then
			// the fraction in hundredths: NalogEkstenzija 5 gives 1.05, so Sign is 1, Round((1.05
			// - 1) * 100) is 5, and the label reads "1/5". A value of 0 gives "1/0".
			float nalog = 1 + System.Convert.ToSingle(cp.NalogEkstenzija / 100f);
			this.lblNalog.Text = System.Convert.ToString(Math.Sign(nalog)) + "/" + System.Convert.ToString(Math.Round((nalog - Math.Sign(nalog))*100f));
			txtBrojFaktura.Text = "";
			this.SendCurrentOperation.Invoke(this, new SendCurrentOperationEventArgs(" - (" + MultiLang.Lang.GetString("nova") + ")"));
		}

		private void m_frmIzlez_IzlezOdFaktura(object source, IzlezOdFakturaEventArgs arg)
		{
			// Records the dialog's answer for m_grpButtonsIzleznaFaktura_EscFromButton to read
			// after the dialog closes.
			this.DaNe = arg.IzlezDaNe;
		}


		// Buttons
		private void btnIzlez_LostFocus(object sender, System.EventArgs e)
		{
			// Light and dark colours mark whether btnIzlez has focus.
			btnIzlez.BackColor = Color.FromArgb(clrLgtR, clrLgtG, clrLgtB);
		}

		private void btnIzlez_GotFocus(object sender, System.EventArgs e)
		{
			btnIzlez.BackColor = Color.FromArgb(clrDrkR, clrDrkG, clrDrkB);
		}

		private void btnNovaStavka_Click(object sender, System.EventArgs e)
		{
			InsertNewStavka();
		}

		private void btnPromeniStavka_Click(object sender, System.EventArgs e)
		{
			this.m_lstStavki_DoubleClick(sender, e);
		}

		private void btnIzbrisiStavka_Click(object sender, System.EventArgs e)
		{
			DeleteSelectedStavka();
		}

		/// <summary>
		/// Finds the first selected entry and moves the selection one up. When nothing is selected
		/// or the first entry is selected, it wraps to the last entry: with four entries and index
		/// 0 selected, Items[3] is chosen. An empty list does nothing, and any exception is shown
		/// in a message box.
		/// </summary>
		private void btnNagore_Click(object sender, System.EventArgs e)
		{
			try
			{
			int selIndex = -1;
			if (m_lstStavki.Items.Count != 0)
			{
				for (int i = 0; i< m_lstStavki.Items.Count; i++) 
				{
					if (m_lstStavki.Items[i].Selected)
					{
						selIndex = i;
						break;
					}
				}
				if ((selIndex != -1) && (m_lstStavki.Items.Count != 0) && (selIndex > 0))
				{
					m_lstStavki.Focus();
					m_lstStavki.SelectedItems[0].Selected = false;
					m_lstStavki.Refresh();
					
					m_lstStavki.Items[selIndex-1].Selected = true;
					m_lstStavki.Items[selIndex-1].Focused = true;
					m_lstStavki.Items[selIndex-1].EnsureVisible();
				}
				else
				{
					m_lstStavki.Focus();
					m_lstStavki.Refresh();
					
					m_lstStavki.Items[m_lstStavki.Items.Count-1].Selected = true;
					m_lstStavki.Items[m_lstStavki.Items.Count-1].Focused = true;
					m_lstStavki.Items[m_lstStavki.Items.Count-1].EnsureVisible();
				}
			}
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Mirror of btnNagore_Click: moves one down, and wraps to Items[0] when the last entry is
		/// selected or nothing is selected.
		/// </summary>
		private void btnNadolu_Click(object sender, System.EventArgs e)
		{
			try
			{
			int selIndex = -1;
			if (m_lstStavki.Items.Count != 0)
			{
				for (int i = 0; i< m_lstStavki.Items.Count; i++) 
				{
					if (m_lstStavki.Items[i].Selected)
					{
						selIndex = i;
						break;
					}
				}
				if ((selIndex != -1) && (m_lstStavki.Items.Count != 0) && (m_lstStavki.Items.Count-1 != selIndex))
				{
					m_lstStavki.Focus();
					m_lstStavki.SelectedItems[0].Selected = false;
					m_lstStavki.Refresh();
					
					m_lstStavki.Items[selIndex+1].Selected = true;
					m_lstStavki.Items[selIndex+1].Focused = true;
					m_lstStavki.Items[selIndex+1].EnsureVisible();
				}
				else
				{
					m_lstStavki.Focus();
					m_lstStavki.Refresh();
					
					m_lstStavki.Items[0].Selected = true;
					m_lstStavki.Items[0].Focused = true;
					m_lstStavki.Items[0].EnsureVisible();
				}
			}
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Same as the escape action on the list, handled by EscapeFromListView.
		/// </summary>
		private void btnEscapeLstView_Click(object sender, System.EventArgs e)
		{
			EscapeFromListView();
		}

		#endregion
	}
}
