/*
 * Keyboard handling for the outgoing-invoice panel: Enter in a header text box validates or looks
 * up its code, fills the matching label and moves on with a simulated Tab, while Escape hands
 * control to EscapeFromTextBox. The invoice-number box either reloads a saved invoice with its
 * items, totals and fiscal status, or starts a new invoice through NovaIzleznaFaktura. The firm
 * and intermediary boxes share one komitent list control, so each sets the m_firmaSifra and
 * m_posrednikSifra flags to opposite values before showing it. Item rows in m_lstStavki stay
 * index-aligned with the m_Stavka collection, and a deleted middle row is kept as an "x"
 * placeholder backed by an empty CStavka.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ObjectX.IServices.MultiLang;
using evveVio;
using evveVio.Base;
using evveVio.Common;
using OTypes;

namespace Accounting
{
	public partial class pnlIzleznaFaktura : System.Windows.Forms.UserControl
	{
		#region events handling

		/// <summary>
		/// Enter with a number looks the invoice up, and Enter on an empty box starts a new
		/// invoice. Escape disposes fakturaExcel and clears the reference before it raises
		/// EscapeFromIzleznafaktura.
		/// </summary>
		private void txtBrojFaktura_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{			
			switch(e.KeyChar)
			{
				case '\r':
					if(this.txtBrojFaktura.Text != "")
					{
						CCheckIzleznaFaktura _check = new CCheckIzleznaFaktura();
						CSuccesfullNajde _najdeFaktura = _check.FindIzleznaFaktura(this.txtBrojFaktura.Text);

						// Successful reports whether the lookup itself ran. Najde reports whether
						// the number exists, so a false Successful is shown as a database problem
						// rather than as "not found".
						if(_najdeFaktura.Successful == false)
						{
							MessageBox.Show(ObjectX.IServices.MultiLang.Lang.GetString("messDBaseProblem"),ObjectX.IServices.MultiLang.Lang.GetString("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
							this.txtBrojFaktura.Focus();
						}
						else
						{ 
							if(_najdeFaktura.Najde == true)
							{
								// The collection is reinitialized before the search so that
								// FindIzleznaFaktura works on a fresh load; the trimmed number is
								// used here, but the untrimmed text was used for the existence
								// check.
								this.m_collIzlezFakturi.Initialize();
								this.m_IzleznaFaktura = this.m_collIzlezFakturi.FindIzleznaFaktura(this.txtBrojFaktura.Text.Trim());
								// The panel's mode decides which invoice type may be opened here:
								// m_slobodenVnes accepts only Izlezna_Faktura_SLV_Inter, and the
								// other mode accepts only Normalna_Izlezna_Faktura; a saved
								// invoice of the other type is refused and the number is cleared.
								if(m_slobodenVnes)
								{
									if(this.m_IzleznaFaktura.TipNaIzleznaFaktura != (int)TipFakturi.Izlezna_Faktura_SLV_Inter)
									{
										MessageBox.Show(ObjectX.IServices.MultiLang.Lang.GetString("fakturaDrugoMesto"),ObjectX.IServices.MultiLang.Lang.GetString("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
										this.txtBrojFaktura.Text = "";
									}
									else
									{
										MessageBox.Show(ObjectX.IServices.MultiLang.Lang.GetString("fakBrojPostoi"),ObjectX.IServices.MultiLang.Lang.GetString("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
										SendCurrentOperation(this, new SendCurrentOperationEventArgs(" - (" + ObjectX.IServices.MultiLang.Lang.GetString("snimena") + ")"));
										
										// The number is locked once a saved invoice is loaded. The
										// two saved flags are set before ObjectToControl fills the
										// header.
										this.txtBrojFaktura.Enabled = false;
										this.m_StavkiVoFaktura = m_collIzlezFakturi.FindStavkiSV(this.m_IzleznaFaktura.DocumentID);
										this.m_snimeniGeneralii = true;
										this.m_snimenaFaktura = true;
										ObjectToControl();
										// m_ceniOdSnimenaFaktura is raised only while the saved
										// items are re-added and the totals recalculated, then
										// lowered again, so new items added later do not see it
										// set.
										this.m_ceniOdSnimenaFaktura = true;
										if(this.m_StavkiVoFaktura.Count != 0)
										{
											foreach(object obj in this.m_StavkiVoFaktura)
											{
												CStavka _stavka = (CStavka)obj;
												this.DodajStavka(_stavka);
											}
										}
										this.PresmetajJaFakturata();
										this.m_ceniOdSnimenaFaktura = false;
				
										CVratiFiscalStatusFaktura _fiskal = new CVratiFiscalStatusFaktura();
										string _fiskalenStatus = _fiskal.VratiFiskalenStatusFaktura(this.m_IzleznaFaktura.DocumentID);
										// Button state follows the stored fiscal status:
										// "Fiskalizirana" gives dsFiskaliziraj, "Stornirana" gives
										// dsEditPrint, and any other value, null included, gives
										// dsTempSaveAndFiscal.
										if(_fiskalenStatus == "Fiskalizirana")
										{
											this.m_grpButtonsIzleznaFaktura.Status = DocumentStatus.dsFiskaliziraj;
										}
										else if(_fiskalenStatus == "Stornirana")
										{
											this.m_grpButtonsIzleznaFaktura.Status = DocumentStatus.dsEditPrint;
										}
										else
											this.m_grpButtonsIzleznaFaktura.Status = DocumentStatus.dsTempSaveAndFiscal;
										this.m_grpFaktura.Enabled = true;
										this.m_grpButtonsIzleznaFaktura.Focus();
									}
								}
								else
								{
									if(this.m_IzleznaFaktura.TipNaIzleznaFaktura != (int)TipFakturi.Normalna_Izlezna_Faktura)
									{
										MessageBox.Show(ObjectX.IServices.MultiLang.Lang.GetString("fakturaDrugoMesto"),ObjectX.IServices.MultiLang.Lang.GetString("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
										this.txtBrojFaktura.Text = "";
									}
									else
									{
										MessageBox.Show(ObjectX.IServices.MultiLang.Lang.GetString("fakBrojPostoi"),ObjectX.IServices.MultiLang.Lang.GetString("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
										SendCurrentOperation(this, new SendCurrentOperationEventArgs(" - (" + ObjectX.IServices.MultiLang.Lang.GetString("snimena") + ")"));

										this.txtBrojFaktura.Enabled = false;
										// This mode reads items with FindStavki, whereas the
										// m_slobodenVnes mode uses FindStavkiSV.
										this.m_StavkiVoFaktura = m_collIzlezFakturi.FindStavki(this.m_IzleznaFaktura.DocumentID);
										this.m_snimeniGeneralii = true;
										this.m_snimenaFaktura = true;
										ObjectToControl();
										this.m_ceniOdSnimenaFaktura = true;
										if(this.m_StavkiVoFaktura.Count != 0)
										{
											// Each saved item is refreshed from the product
											// catalogue by its trimmed code before it is added:
											// the product name and the ArtikalDDV tax value come
											// from the current CProizvod, not from the stored
											// item. The m_slobodenVnes mode adds its items as they
											// are.
											CVratiProizvod _vratiProizvod = new evveVio.Common.CVratiProizvod();
											foreach(object obj in this.m_StavkiVoFaktura)
											{
												CStavka _stavka = (CStavka)obj;
												CProizvod _proizvod = _vratiProizvod.FindProizvod(_stavka.Proizvod.ProizvodSifra.Trim());
												_stavka.Proizvod.ProizvodIme = _proizvod.ProizvodIme;
												_stavka.ArtikalDDV = _proizvod.PlatenDanok;
												this.DodajStavka(_stavka);
											}
										}
										this.PresmetajJaFakturata();
										this.m_ceniOdSnimenaFaktura = false;
				
										CVratiFiscalStatusFaktura _fiskal = new CVratiFiscalStatusFaktura();
										string _fiskalenStatus = _fiskal.VratiFiskalenStatusFaktura(this.m_IzleznaFaktura.DocumentID);
										if(_fiskalenStatus == "Fiskalizirana")
										{
											this.m_grpButtonsIzleznaFaktura.Status = DocumentStatus.dsFiskaliziraj;
										}
										else if(_fiskalenStatus == "Stornirana")
										{
											this.m_grpButtonsIzleznaFaktura.Status = DocumentStatus.dsEditPrint;
										}
										else
											this.m_grpButtonsIzleznaFaktura.Status = DocumentStatus.dsTempSaveAndFiscal;
										this.m_grpFaktura.Enabled = true;
										this.m_grpButtonsIzleznaFaktura.Focus();
									}
								}
							}
							else
							{
								// An unknown number is not an error: the two messages are joined
								// with a space, and a new invoice is started.
								string _postoi = ObjectX.IServices.MultiLang.Lang.GetString("fakBrojNePostoi");
								string _nov = ObjectX.IServices.MultiLang.Lang.GetString("newIzleznaFakturaFaktura");
								MessageBox.Show(_postoi + " " + _nov,ObjectX.IServices.MultiLang.Lang.GetString("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
								NovaIzleznaFaktura();
							}
						}
					}
					else
					{
						this.NovaIzleznaFaktura();
					}
					break;
				case (char)27:
					fakturaExcel.Dispose();
					fakturaExcel = null;
					EscapeFromIzleznafaktura(this, null);
					break;
			}
		}

		/// <summary>
		/// Enter on an empty box lists all komitenti. Otherwise the code is tried first as a firm
		/// code and then as a komitent code, and only when both lookups fail is a warning shown.
		/// </summary>
		private void txtFirmaSifra_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				case '\r':
					if(this.txtFirmaSifra.Text.Trim() == "")
					{
						// The flags mark this box, not the intermediary box, as the one the shared
						// ctraAllKom list serves.
						m_firmaSifra = true;
						m_posrednikSifra = false;
						this.PregledAllKomitenti();
					}
					else
					{
						CVratiFirma _vratiFirma = new CVratiFirma();
						// The code is trimmed, padded with five spaces and cut to five characters,
						// so "12" is searched as "12" followed by three spaces, and "1234567" as
						// "12345".
						CSuccesfullNajde _najdeFirma = _vratiFirma.FindFirma((this.txtFirmaSifra.Text.Trim()+ "     ").Substring(0,5));

						if(_najdeFirma.Najde)
						{
							this.lblFirmaIme.Text = _najdeFirma.Opis.Trim();
							// SendKeys posts a Tab keystroke, which moves focus to the next
							// control in tab order.
							SendKeys.Send("\t");
						}
						else
						{
							string _sifra = this.txtFirmaSifra.Text.Trim();
							// Here FindKomintentPoSifa loads matches into m_cKomintent. When it
							// finds any, they are shown in the list for a choice instead of
							// filling the label directly.
							m_cKomintent.Initialize();
							bool _nasol = m_cKomintent.FindKomintentPoSifa(_sifra);
							if(_nasol)
							{
								m_firmaSifra = true;
								m_posrednikSifra = false;
								ctraAllKom.Initialize(m_cKomintent);
								pnlAddCtrl.Visible = true;
								ctraAllKom.lstViewAllKomintenti.Focus();
							}
							else
							{
								MessageBox.Show(ObjectX.IServices.MultiLang.Lang.GetString("nePostoiKomitent"),ObjectX.IServices.MultiLang.Lang.GetString("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
								this.txtFirmaSifra.Focus();
							}
						}
					}
					break;
				case (char)27:
					EscapeFromTextBox();
					break;
			}
		}

		/// <summary>
		/// Shows the whole komitent collection in the shared list panel. Callers set the firm and
		/// intermediary flags first.
		/// </summary>
		private void PregledAllKomitenti()
		{
			m_cKomintent.Initialize();
			ctraAllKom.Initialize(m_cKomintent);
			pnlAddCtrl.Visible = true;
			ctraAllKom.lstViewAllKomintenti.Focus();
		}

		/// <summary>
		/// Same flow as the firm box, but it fills lblPosrednik and sets the flags the other way
		/// round, so the shared list serves the intermediary.
		/// </summary>
		private void txtPosrednik_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				case '\r':
					if(this.txtPosrednik.Text.Trim() == "")
					{
						this.m_firmaSifra = false;
						this.m_posrednikSifra = true;
						this.PregledAllKomitenti();
					}
					else
					{
						CVratiFirma _vratiFirma = new CVratiFirma();
						CSuccesfullNajde _najdeFirma = _vratiFirma.FindFirma((this.txtPosrednik.Text.Trim() + "     ").Substring(0,5));

						if(_najdeFirma.Najde)
						{
							this.lblPosrednik.Text = _najdeFirma.Opis.Trim();
							SendKeys.Send("\t");
						}
						else
						{
							string _sifra = this.txtPosrednik.Text.Trim();
							m_cKomintent.Initialize();
							bool _nasol = m_cKomintent.FindKomintentPoSifa(_sifra);
							if(_nasol)
							{
								m_firmaSifra = false;
								m_posrednikSifra = true;
								ctraAllKom.Initialize(m_cKomintent);
								pnlAddCtrl.Visible = true;
								ctraAllKom.lstViewAllKomintenti.Focus();
							}
							else
							{
								MessageBox.Show(ObjectX.IServices.MultiLang.Lang.GetString("nePostoiPosrednik"),ObjectX.IServices.MultiLang.Lang.GetString("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
								this.txtPosrednik.Focus();
							}
						}
					}
					break;
				case (char)27:
					EscapeFromTextBox();
					break;
			}
		}

		private void txtIspratnicaBroj_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				case '\r':
					SendKeys.Send("\t");					
					break;
				case (char)27:
					EscapeFromTextBox();
					break;
			}
		}

		/// <summary>
		/// Only checks that the text converts to a date; Convert.ToDateTime throws on empty or
		/// malformed text, and the catch turns that into a warning and keeps focus here.
		/// </summary>
		private void txtDatum_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				case '\r':
					try
					{
						DateTime _temp = Convert.ToDateTime(this.txtDatum.Text.Trim());
						SendKeys.Send("\t");
					}
					catch(Exception)
					{
						MessageBox.Show(ObjectX.IServices.MultiLang.Lang.GetString("wrongDateFormat"),ObjectX.IServices.MultiLang.Lang.GetString("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
						this.txtDatum.Focus();
					}
					break;
				case (char)27:
					EscapeFromTextBox();
					break;
			}
		}

		/// <summary>
		/// Parses both the invoice date and this date. A failure in either gives the wrong-format
		/// warning with focus on this box. An invoice date later than this date, say 10.05 against
		/// 01.05, is rejected, while equal dates pass.
		/// </summary>
		private void txtDatumNaDDO_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				case '\r':
					try
					{
						DateTime _datum = Convert.ToDateTime(this.txtDatum.Text.Trim());
						DateTime _datumDDO = Convert.ToDateTime(this.txtDatumNaDDO.Text.Trim());
						if(_datum > _datumDDO)
						{
							MessageBox.Show(ObjectX.IServices.MultiLang.Lang.GetString("wrongDatumDatuDDO"),ObjectX.IServices.MultiLang.Lang.GetString("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
							this.txtDatumNaDDO.Focus();
							this.txtDatumNaDDO.SelectAll();
						}
						else
						{
							// Focus is set directly on the payment-method box instead of sending a
							// Tab.
							this.txtNacinNaPlacanje.Focus();
						}
					}
					catch(Exception)
					{
						MessageBox.Show(ObjectX.IServices.MultiLang.Lang.GetString("wrongDateFormat"),ObjectX.IServices.MultiLang.Lang.GetString("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
						this.txtDatumNaDDO.Focus();
					}
					break;
				case (char)27:
					EscapeFromTextBox();
					break;
			}
		}

		private void txtNacinNaPlacanje_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				case '\r':
					if(this.txtNacinNaPlacanje.Text.Trim()=="")
					{
						this.PregledAllPlacanja();
					}
					else
					{
						if(this.txtNacinNaPlacanje.Text.Trim()!= "")
						{
							CVratiNacinNaPlacanje _vratiPlakanje = new CVratiNacinNaPlacanje();
							// Unlike the firm lookup, the untrimmed text is padded with two spaces
							// and cut to two characters: "7" becomes "7" plus a space, and "123"
							// becomes "12".
							CSuccesfullNajde _najdiPlakanje = _vratiPlakanje.FindPlacanje((this.txtNacinNaPlacanje.Text +"  ").Substring(0,2));
							if(!_najdiPlakanje.Successful)
							{
								MessageBox.Show(ObjectX.IServices.MultiLang.Lang.GetString("messDBaseProblem"),ObjectX.IServices.MultiLang.Lang.GetString("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
								this.txtNacinNaPlacanje.Focus();
							}
							else
							{
								if(_najdiPlakanje.Najde)
								{
									this.lblNacinNaPlacanjeIme.Text = _najdiPlakanje.Opis.Trim();
									SendKeys.Send("\t");
								}
								else
								{
									MessageBox.Show(ObjectX.IServices.MultiLang.Lang.GetString("noNacinPlacanje"),ObjectX.IServices.MultiLang.Lang.GetString("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
									this.txtNacinNaPlacanje.Focus();
									this.txtNacinNaPlacanje.SelectAll();
								}
							}
						}
					}
					break;
				case (char)27:
					EscapeFromTextBox();
					break;
			}
		}

		private void txtZiroSmetkaID_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				case '\r':
					// The empty check uses the raw text, so a box holding only spaces goes on to
					// the lookup with an empty trimmed code.
					if(this.txtZiroSmetkaID.Text == "")
					{
						MessageBox.Show(ObjectX.IServices.MultiLang.Lang.GetString("noInsertZiroSmetka"),ObjectX.IServices.MultiLang.Lang.GetString("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
						this.txtZiroSmetkaID.Focus();
					}
					else
					{
						CCheckZiroSmetka _check = new CCheckZiroSmetka();
						CZiroSmetka _ziro = _check.FindZiroSmetka(this.txtZiroSmetkaID.Text.Trim());
						// FindZiroSmetka signals "not found" with null here, not with a
						// CSuccesfullNajde result.
						if(_ziro != null)
						{
							this.lblZiroSmetka.Text = _ziro.ZiroSmetka.Trim();
							this.lblDeponentnaBanka.Text = _ziro.DeponentnaBanka.Trim();
							SendKeys.Send("\t");
						}
						else
						{
							MessageBox.Show(ObjectX.IServices.MultiLang.Lang.GetString("noZiroSmetka"),ObjectX.IServices.MultiLang.Lang.GetString("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
							this.txtZiroSmetkaID.Focus();
							this.txtZiroSmetkaID.SelectAll();
						}
					}
					break;
				case (char)27:
					EscapeFromTextBox();
					break;
			}
		}

		private void txtBezkamatenRok_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				case '\r':
					SendKeys.Send("\t");					
					break;
				case (char)27:
					EscapeFromTextBox();
					break;
			}
		}

		private void txtRabat_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				case '\r':
					SendKeys.Send("\t");
					break;
				case (char)27:
					EscapeFromTextBox();
					break;
			}
		}

		private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				case '\r':
					SendKeys.Send("\t");
					break;
				case (char)27:
					EscapeFromTextBox();
					break;
			}
		}

		private void txtManipulativniTrosoci_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				case '\r':
					SendKeys.Send("\t");
					break;
				case (char)27:
					EscapeFromTextBox();
					break;
			}
		}

		private void txtKomentar_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				case '\r':
					SendKeys.Send("\t");
					break;
				case (char)27:
					EscapeFromTextBox();
					break;
			}
		}

		/// <summary>
		/// Down with text searches people by name and moves focus into the list of matches; with an
		/// empty box focus stays where it is.
		/// </summary>
		private void txtFakturantSifra_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Down:
					if(txtFakturantSifra.Text != "")
					{
						this.m_colLice.FindLicePoIme(this.txtFakturantSifra.Text);
						this.m_ctrlAllLica.Initialize(this.m_colLice);
						this.m_ctrlAllLica.Enabled = true;
						this.pnlAddAllLica.Visible = true;
					
						this.m_ctrlAllLica.lstViewAllLica.Focus();
					}
					else
						this.txtFakturantSifra.Focus();

					break;
			}
		}

		private void txtFakturantSifra_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				case '\r':
					if(this.txtFakturantSifra.Text.Trim()=="")
					{
						this.PregledAllLica();
					}
					else
					{
						if(this.txtFakturantSifra.Text.Trim()!="")
						{
							CCheckLice _check = new CCheckLice();
							// The person code is padded and cut to two characters in the same way
							// as the payment-method code.
							CSuccesfullNajde _najdiLice = _check.FindLice((this.txtFakturantSifra.Text +"  ").Substring(0,2));
							if(!_najdiLice.Successful)
							{
								MessageBox.Show(ObjectX.IServices.MultiLang.Lang.GetString("messDBaseProblem"),ObjectX.IServices.MultiLang.Lang.GetString("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
								this.txtFakturantSifra.Focus();
							}
							else
							{
								if(_najdiLice.Najde)
								{
									this.lblFakturant.Text = _najdiLice.Opis.Trim();
									SendKeys.Send("\t");
								}
								else
								{
									MessageBox.Show(ObjectX.IServices.MultiLang.Lang.GetString("nePostoiLice"),ObjectX.IServices.MultiLang.Lang.GetString("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
									this.txtFakturantSifra.Focus();
									this.txtFakturantSifra.SelectAll();
								}
							}
						}
					}
					break;
				case (char)27:
					EscapeFromTextBox();
					break;
			}
		}

		private void txtStokataJaPrimil_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				case '\r':
					SendKeys.Send("\t");					
					break;
				case (char)27:
					EscapeFromTextBox();
					break;
			}
		}

		/// <summary>
		/// The last header field: Enter hands focus to the invoice button group instead of tabbing
		/// on.
		/// </summary>
		private void txtDirektor_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				case '\r':
					this.m_grpButtonsIzleznaFaktura.Focus();
					break;
				case (char)27:
					EscapeFromTextBox();
					break;
			}
		}

		private void txtValuta_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				case '\r':
					// Empty text opens the full currency list instead of doing a lookup.
					if(this.txtValuta.Text != string.Empty)
					{
						CVratiValuta vratiValuta = new CVratiValuta();
						CValuti _valuta = vratiValuta.FindValuta(this.txtValuta.Text.Trim());
						if(_valuta != null)
						{
							// A found currency with an empty Valuta is left alone, with no message
							// and no change of focus.
							if(_valuta.Valuta != "")
							{
								this.txtValuta.Text = _valuta.Valuta.Trim();
								this.txtKurs.Text = System.Convert.ToString(_valuta.Kurs);
								// The home currency needs no rate entry, so the rate box is
								// locked. Any other currency calls PrikaziIzvozQuantity and puts
								// focus in the editable rate box. The comparison uses the
								// untrimmed Valuta, while the box receives the trimmed value.
								if(_valuta.Valuta == this.m_domasnaValuta)
								{
									this.txtKurs.Enabled = false;
									SendKeys.Send("\t");
								}
								else
								{
									PrikaziIzvozQuantity();
									this.txtKurs.Enabled = true;
									this.txtKurs.Focus();
								}
							}
						}
						else
						{
							MessageBox.Show(ObjectX.IServices.MultiLang.Lang.GetString("noValuta"),ObjectX.IServices.MultiLang.Lang.GetString("messWarning"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
							this.txtValuta.Focus();
							this.txtValuta.SelectAll();
						}
					}
					else
						PregledAllVAluti();
					break;
				case (char)27:
					EscapeFromTextBox();
					break;
			}
		}

		private void txtKurs_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				case '\r':
					SendKeys.Send("\t");
					break;
				case (char)27:
					EscapeFromTextBox();
					break;
			}
		}

		/// <summary>
		/// End opens the list of all invoices, so a saved invoice can be picked instead of typed.
		/// </summary>
		private void txtBrojFaktura_KeyDown(object sender, KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.End:
					this.PregledAllFakturi();
					break;
			}
		}

		private void PregledAllFakturi()
		{
			this.m_collIzlezFakturi.Initialize();
			m_ctrlAllFakturi.Initialize(this.m_collIzlezFakturi);
			this.pnlAllFakturi.Visible = true;
			this.m_ctrlAllFakturi.lstViewAllFakturi.Focus();
		}

		/// <summary>
		/// Down searches komitenti by the typed characters for the firm box, and Insert opens the
		/// komitent form.
		/// </summary>
		private void txtFirmaSifra_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Down:
					if(this.txtFirmaSifra.Text.Trim() != "")
					{
						this.m_firmaSifra = true;
						this.m_posrednikSifra = false;
						string _zaFind = this.txtFirmaSifra.Text.Trim();
						FindKomitentPoZnaci(_zaFind);
					}
					break;
				case Keys.Insert :
					frmKomintenti _frmKom = new frmKomintenti();
					_frmKom.frmAllKomintentiShow();
					break;
			}
		}

		/// <summary>
		/// Reinitializes m_cKomintent, loads name matches for the given characters and shows them
		/// in the shared list. The caller's flags decide which box a choice serves.
		/// </summary>
		private void FindKomitentPoZnaci(string znaci)
		{
			m_cKomintent.Initialize();
			m_cKomintent.FindKomintentPoIme(znaci);
			ctraAllKom.Initialize(m_cKomintent);
			pnlAddCtrl.Visible = true;
			ctraAllKom.lstViewAllKomintenti.Focus();
		}

		private void txtPosrednik_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Down:
					if(this.txtPosrednik.Text.Trim() != "")
					{
						this.m_firmaSifra = false;
						this.m_posrednikSifra = true;
						string _zaFind = this.txtPosrednik.Text.Trim();
						FindKomitentPoZnaci(_zaFind);
					}
					break;
				case Keys.Insert :
					frmKomintenti _frmKom = new frmKomintenti();
					_frmKom.frmAllKomintentiShow();
					break;
			}
		}

		/// <summary>
		/// End fills the account fields from the account that FindAktivnaZiroSmetka returns for
		/// "D". The fields are filled only when that account's Aktivna is "D", and focus returns to
		/// the box either way.
		/// </summary>
		private void txtZiroSmetkaID_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.End:
					this.m_cZiroSmetka.Initialize();
					CZiroSmetka _ziroSmetka = this.m_cZiroSmetka.FindAktivnaZiroSmetka("D");
					if(_ziroSmetka.Aktivna == "D")
					{
						this.txtZiroSmetkaID.Text = _ziroSmetka.ZiroSmetkaID.Trim();
						this.lblZiroSmetka.Text = _ziroSmetka.ZiroSmetka.Trim();
						this.lblDeponentnaBanka.Text = _ziroSmetka.DeponentnaBanka.Trim();
					}
					this.txtZiroSmetkaID.Focus();
					break;
			}
		}

		/// <summary>
		/// Edits the first selected row in a modal item dialog. The header group is disabled first,
		/// and MultiSelect is switched off for good.
		/// </summary>
		private void m_lstStavki_DoubleClick(object sender, System.EventArgs e)
		{
			int _selectedItemID = -1;

			for (int i = 0; i < m_lstStavki.Items.Count; i++)
			{
				if (m_lstStavki.Items[i].Selected)
				{
					_selectedItemID = i;
					break;
				}
			}
      
			if (_selectedItemID != -1)
			{
				this.m_grpFaktura.Enabled = false;

				m_lstStavki.MultiSelect = false;

				if(this.m_Stavka.Count != 0)
				{
					this.NewPnlStavka(m_slobodenVnes);
					CStavka _stavka;
					// An "x" row is a placeholder left by DeleteSelectedStavka. It is edited as a
					// new empty CStavka at the same index rather than the placeholder stored in
					// m_Stavka.
					if(this.m_lstStavki.Items[_selectedItemID].Text == "x")
					{
						_stavka = new CStavka();
						this.pStavka.pnlStavkaKorekcija(_stavka, _selectedItemID);
					}
					else
					{
						// The row index is used directly as the m_Stavka index, which depends on
						// rows and collection staying aligned one to one.
						_stavka = (CStavka)this.m_Stavka[_selectedItemID];
						this.pStavka.pnlStavkaKorekcija(_stavka, _selectedItemID);
					}
					this.pStavka.ShowDialog();
					this.m_lstStavki.Focus();
				}
			}
		}

		private void m_lstStavki_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				case '\r':
					// Enter reuses the double-click handler, so the keyboard and the mouse open
					// the same item dialog.
					this.m_lstStavki_DoubleClick(sender,e);
					break;
				case (char)27:
					EscapeFromListView();
					break;
			}
		}

		/// <summary>
		/// Leaving the item list recalculates the totals, locks the list and its buttons, restores
		/// the list and panel colours and sets the buttons to dsNovOpen.
		/// </summary>
		private void EscapeFromListView()
		{
			PresmetajJaFakturata();

			this.lblPressInsert.Visible = false;
			this.m_lstStavki.Enabled = false;
			this.grpBoxListView.BackColor = System.Drawing.Color.FromArgb(clrLgtR,clrLgtG,clrLgtB);
			this.pnlListViewButton.Enabled = false;
			this.m_grpButtonsIzleznaFaktura.Status = DocumentStatus.dsNovOpen;
			this.BackColor = System.Drawing.Color.FromArgb(clrDrkR,clrDrkG,clrDrkB);
		}
		
		/// <summary>
		/// Hides the empty-list hint, disables the header group and opens a fresh item dialog
		/// modally, so focus returns to the list only after the dialog closes.
		/// </summary>
		private void InsertNewStavka()
		{
			if(this.lblPressInsert.Visible)
				this.lblPressInsert.Visible = false;
			
			this.m_grpFaktura.Enabled = false;
			this.NewPnlStavka(m_slobodenVnes);
			this.pStavka.NewStavka();
			this.pStavka.ShowDialog();
			this.m_lstStavki.Focus();
		}

		/// <summary>
		/// Removes the first selected row while keeping m_lstStavki and m_Stavka index-aligned.
		/// Deleting the only row empties both and shows the Insert hint again.
		/// </summary>
		private void DeleteSelectedStavka()
		{
			int _selectedItemID = -1;
			for (int i = 0; i < m_lstStavki.Items.Count; i++)
			{
				if (m_lstStavki.Items[i].Selected)
				{
					_selectedItemID = i;
					break;
				}
			}
			

			if (_selectedItemID != -1 && this.m_lstStavki.Items.Count != 0)
			{
				if(_selectedItemID == 0 && this.m_lstStavki.Items.Count == 1)
				{
					this.m_lstStavki.SelectedItems[0].Remove();
					this.m_Stavka.RemoveAt(0);
					this.lblPressInsert.Visible = true;
				}
				else
				{
					this.m_lstStavki.SelectedItems[0].Remove();
					// A row that still has rows after it is replaced by an "x" placeholder at the
					// same index. For example, deleting index 1 of A, B, C leaves rows A, x, C
					// with selection on C; in m_Stavka an empty CStavka is inserted at 1 and the
					// old entry, now at 2, is removed.
					if(this.m_lstStavki.Items.Count > _selectedItemID)
					{
						this.m_lstStavki.Items.Insert(this.m_lstStavki.Items[_selectedItemID].Index, "x");
						this.m_lstStavki.Update();
						this.m_lstStavki.Refresh();						

						if(this.m_lstStavki.Items.Count != 0)
						{
							this.m_lstStavki.Items[_selectedItemID + 1].Selected = true;
							this.m_lstStavki.Items[_selectedItemID + 1].Focused = true;
						}
				
						CStavka _stavka = new CStavka();
						this.m_Stavka.Insert(_selectedItemID, _stavka);

						this.m_Stavka.RemoveAt(_selectedItemID + 1);
					}
					else
					{
						this.m_lstStavki.Update();
						this.m_lstStavki.Refresh();
						
						if(this.m_lstStavki.Items.Count != 0)
						{
							this.m_lstStavki.Items[_selectedItemID - 1].Selected = true;
							this.m_lstStavki.Items[_selectedItemID - 1].Focused = true;
						}
						this.m_Stavka.RemoveAt(_selectedItemID);
					}
				}
				// Totals are recalculated after any deletion, placeholders included.
				this.PresmetajJaFakturata();
			}
		}

		/// <summary>
		/// Insert adds an item through the dialog, and Delete removes the selected row.
		/// </summary>
		private void m_lstStavki_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			switch(e.KeyCode)
			{
				case Keys.Insert:
					this.InsertNewStavka();
					break;
				case Keys.Delete:
					this.DeleteSelectedStavka();
					break;
			}
		}

		#endregion 
	}
}
