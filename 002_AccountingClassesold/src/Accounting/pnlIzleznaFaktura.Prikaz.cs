/*
 * Drives the m_IzleznaFaktura document panel: it builds the drop-button lookup menus, shows pick
 * lists, reads settings and moves data between the form and its m_IzleznaFaktura object. The
 * ButtonSearchPoFilter methods attach context menus to the drop buttons. Their handlers fill a
 * collection, bind it to a list control that AddControlsToPanel placed in a hidden panel, show
 * that panel and focus the list. ConfigStatus sets the flags and decimal counts that
 * ObjectToControl and ControlToObject then use, so it has to run before them. NovaIzleznaFaktura
 * and GeneraliiNaFaktura switch the form between a blank new document and editing its header and
 * footer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObjectX.Core.Services;
using ObjectX.Services;
using ObjectX.IServices;
using ObjectX.IServices.MultiLang;
using System.Data;
using evveVio.Fiskalizacija;
using evveVio.IzlezniFakturi;
using evveVio.Base;
using evveVio.Common;
using evveVio.SQLConnection;
using evveVio.Controls;
namespace Accounting
{
	public partial class pnlIzleznaFaktura: UserControl
	{
		/// <summary>
		/// Builds the one-item context menu for dropBtnFaktura. Each call creates a new MenuItem
		/// array and ContextMenu and replaces the ones held in the fields. Any exception is shown
		/// in a message box rather than passed to the caller.
		/// </summary>
		private void ButtonSearchPoFilterFaktura()
		{
			try
			{
				menuItemFaktura = new MenuItem[1] ;
				menuItemFaktura[0] = new MenuItem() ;
				menuItemFaktura[0].Click+= new EventHandler(menuFaktura0_Click);
				
				menuItemFaktura[0].Text = Lang.GetString("dropSite");
				
				contextMenuFaktura = new ContextMenu(menuItemFaktura) ;
				dropBtnFaktura.ContextMenu = contextMenuFaktura ;
				dropBtnFaktura.ImageIndex = 0;
				
			}
			catch(Exception exp)
			{
				MessageBox.Show(exp.ToString());
			}
		}
		/// <summary>
		/// The "all" entry of the document menu, which lists every document.
		/// </summary>
		private void menuFaktura0_Click(object sender, EventArgs e)
		{
			PregledAllFakturi();
		}
		
		/// <summary>
		/// Builds the three-item menu for dropBtnKomitent: index 0 lists all, index 1 searches by
		/// code and index 2 searches by name text. The indexes match the handlers wired to them.
		/// </summary>
		private void ButtonSearchPoFilterKomitent()
		{
			try
			{
				menuItemKomitent = new MenuItem[3] ;
				
				menuItemKomitent[0] = new MenuItem() ;
				menuItemKomitent[0].Click+= new EventHandler(menuKomitent0_Click);
				
				menuItemKomitent[1] = new MenuItem() ;
				menuItemKomitent[1].Click+= new EventHandler(menuKomitent1_Click);
				
				menuItemKomitent[2] = new MenuItem() ;
				menuItemKomitent[2].Click+= new EventHandler(menuKomitent2_Click);
				
				menuItemKomitent[0].Text = Lang.GetString("dropSite");
				menuItemKomitent[1].Text = Lang.GetString("dropPoSifr");
				menuItemKomitent[2].Text = Lang.GetString("dropPoIme");
				
				contextMenuKomitent = new ContextMenu(menuItemKomitent) ;
				dropBtnKomitent.ContextMenu = contextMenuKomitent ;
				dropBtnKomitent.ImageIndex = 0;
			}
			catch(Exception exp)
			{
				MessageBox.Show(exp.ToString());
			}
		}
		/// <summary>
		/// The firm and intermediary lookups share the same list (ctraAllKom in pnlAddCtrl). In the
		/// code shown, the exclusive pair m_firmaSifra and m_posrednikSifra is the only thing that
		/// tells which field started the lookup, so both flags must be set before the list opens.
		/// </summary>
		private void menuKomitent0_Click(object sender, EventArgs e)
		{
			m_firmaSifra = true;
			m_posrednikSifra = false;
			PregledAllKomitenti();
		}
		/// <summary>
		/// Only an exactly empty code box sends focus back to it. Text made only of spaces passes
		/// this check and is trimmed to an empty code before the search.
		/// </summary>
		private void menuKomitent1_Click(object sender, EventArgs e)
		{
			if (this.txtFirmaSifra.Text != "")
			{
				//firma:
				string sifra = this.txtFirmaSifra.Text.Trim();
				// The collection is re-initialized before the code search, so the list shows only
				// what FindKomintentPoSifa leaves in it.
				m_cKomintent.Initialize();
				bool found = m_cKomintent.FindKomintentPoSifa(sifra);
				m_firmaSifra = true;
				m_posrednikSifra = false;
				ctraAllKom.Initialize(m_cKomintent);
				pnlAddCtrl.Visible = true;
				ctraAllKom.lstViewAllKomintenti.Focus();
			}
			else this.txtFirmaSifra.Focus();
           
		}
		/// <summary>
		/// Searches by the typed characters through FindKomitentPoZnaci. Unlike the code search,
		/// the text is trimmed before the emptiness check, so a box holding only spaces just gets
		/// the focus back.
		/// </summary>
		private void menuKomitent2_Click(object sender, EventArgs e)
		{
			if (this.txtFirmaSifra.Text.Trim()!="")
			{
				m_firmaSifra = true;
				m_posrednikSifra = false;
				string sifra = this.txtFirmaSifra.Text.Trim();
				FindKomitentPoZnaci(sifra);
			}
			else this.txtFirmaSifra.Focus();
            
		}

		/// <summary>
		/// Builds the single "all" menu for dropBtnPlacanje and uses the same error handling as the
		/// other menu builders.
		/// </summary>
		private void ButtonSearchPoFilterPlacanje()
		{
			try
			{
				menuItemPlacanje = new MenuItem[1] ;
				menuItemPlacanje[0] = new MenuItem() ;
				menuItemPlacanje[0].Click+= new EventHandler(menuPlacanje0_Click);
				
				menuItemPlacanje[0].Text = Lang.GetString("dropSite");
				
				contextMenuPlacanje = new ContextMenu(menuItemPlacanje) ;
				dropBtnPlacanje.ContextMenu = contextMenuPlacanje ;
				dropBtnPlacanje.ImageIndex = 0;
				
			}
			catch(Exception exp)
			{
				MessageBox.Show(exp.ToString());
			}
		}
		private void menuPlacanje0_Click(object sender, EventArgs e)
		{
			PregledAllPlacanja();
		}
		/// <summary>
		/// The pattern shared by every Pregled method: reload the collection with Initialize, bind
		/// it to the list control, enable the control, show its hosting panel and focus the list
		/// view so the keyboard works at once. The control and panel must already exist from
		/// AddControlsToPanel.
		/// </summary>
		private void PregledAllPlacanja()
		{
			m_colPlacanje.Initialize();
			m_ctrlAllPlacanja.Initialize(m_colPlacanje);
			m_ctrlAllPlacanja.Enabled = true;
			pnlAddAllPlacanja.Visible = true;
			m_ctrlAllPlacanja.lstViewAllPlacanje.Focus();
		}

		/// <summary>
		/// Builds the single "all" menu for dropBtnValuti.
		/// </summary>
		private void ButtonSearchPoFilterValuta()
		{
			try
			{
				menuItemValuta = new MenuItem[1] ;
				menuItemValuta[0] = new MenuItem() ;
				menuItemValuta[0].Click+= new EventHandler(menuValuta0_Click);
				
				menuItemValuta[0].Text = Lang.GetString("dropSite");
				
				contextMenuValuta = new ContextMenu(menuItemValuta) ;
				dropBtnValuti.ContextMenu = contextMenuValuta ;
				dropBtnValuti.ImageIndex = 0;
				
			}
			catch(Exception exp)
			{
				MessageBox.Show(exp.ToString());
			}
		}
		private void menuValuta0_Click(object sender, EventArgs e)
		{
			PregledAllVAluti();
		}
		private void PregledAllVAluti()
		{
			m_collValuti.Initialize();
			m_ctrlAllValuti.Initialize(m_collValuti);
			m_ctrlAllValuti.Enabled = true;
			pnlAddAllValuti.Visible = true;
			m_ctrlAllValuti.lstViewAllValuti.Focus();
		}
		/// <summary>
		/// Opens a modal dialog for the four export quantities, passing in the values held in
		/// m_Paleti, m_Paketi, m_BrutoKG and m_NetoKG.
		/// </summary>
		private void PrikaziIzvozQuantity()
		{
			frmIzvozGeneralii frmIzvozGen = new frmIzvozGeneralii();
			frmIzvozGen.Paleti = m_Paleti;
			frmIzvozGen.Paketi = m_Paketi;
			frmIzvozGen.BrutoKG = m_BrutoKG;
			frmIzvozGen.NetoKG = m_NetoKG;											
			// ObjectToControl is called after the four properties are set, so the dialog shows
			// these values rather than its defaults.
			frmIzvozGen.ObjectToControl();
			
			// The dialog is placed 370 pixels below txtValuta. The point is in this control's
			// coordinates and PointToScreen converts it to screen coordinates for the form.
			Point location = new Point(this.txtValuta.Location.X, this.txtValuta.Location.Y + 370 );
			frmIzvozGen.Location = this.PointToScreen(location) ;
			// The handler is attached only while ShowDialog blocks, so only this dialog session
			// can deliver results. Removing it with a new delegate works because delegates compare
			// equal by target and method.
			frmIzvozGen.onSendIzvozGeneral+=new SendIzvozGeneraliiEventHandler(frmIzvozGeneral_onSendIzvozGeneral);
			frmIzvozGen.ShowDialog();
			frmIzvozGen.onSendIzvozGeneral-=new SendIzvozGeneraliiEventHandler(frmIzvozGeneral_onSendIzvozGeneral);

		}
		
		/// <summary>
		/// Builds a two-item menu for dropBtnLice: "all" and "by code". There is no search by name
		/// here.
		/// </summary>
		private void ButtonSearchPoFilterLice()
		{
			try
			{
				menuItemLice = new MenuItem[2] ;
				
				menuItemLice[0] = new MenuItem() ;
				menuItemLice[0].Click+= new EventHandler(menuLice0_Click);
				
				menuItemLice[1] = new MenuItem() ;
				menuItemLice[1].Click+= new EventHandler(menuLice1_Click);
				
				menuItemLice[0].Text = Lang.GetString("dropSite");
				menuItemLice[1].Text = Lang.GetString("dropPoSifr");
				
				contextMenuLice = new ContextMenu(menuItemLice) ;
				dropBtnLice.ContextMenu = contextMenuLice ;
				dropBtnLice.ImageIndex = 0;
				
			}
			catch(Exception exp)
			{
				MessageBox.Show(exp.ToString());
			}
		}
		private void menuLice0_Click(object sender, EventArgs e)
		{
			PregledAllLica();
		}
		private void PregledAllLica()
		{
			m_colLice.Initialize();
			m_ctrlAllLica.Initialize(m_colLice);
			m_ctrlAllLica.Enabled = true;
			pnlAddAllLica.Visible = true;
			m_ctrlAllLica.lstViewAllLica.Focus();
		}
		/// <summary>
		/// Searches by the code in txtFakturantSifra. Unlike PregledAllLica, the collection is not
		/// re-initialized first; FindLicePoSifra fills it and the list is then bound and shown.
		/// </summary>
		private void menuLice1_Click(object sender, EventArgs e)
		{
			if (this.txtFakturantSifra.Text != "")
			{
                m_colLice.FindLicePoSifra(this.txtFakturantSifra.Text);
				m_ctrlAllLica.Initialize(m_colLice);
				m_ctrlAllLica.Enabled = true;
				pnlAddAllLica.Visible = true;
				m_ctrlAllLica.lstViewAllLica.Focus();
			}
			else this.txtFakturantSifra.Focus();
		}
		
		/// <summary>
		/// Builds the intermediary menu with the same three entries and order as the firm menu.
		/// </summary>
		private void ButtonSearchPoFilterPosrednik()
		{
			try
			{
				menuItemPosrednik = new MenuItem[3] ;
				
				menuItemPosrednik[0] = new MenuItem() ;
				menuItemPosrednik[0].Click+= new EventHandler(menuPosrednik0_Click);
				
				menuItemPosrednik[1] = new MenuItem() ;
				menuItemPosrednik[1].Click+= new EventHandler(menuPosrednik1_Click);
				
				menuItemPosrednik[2] = new MenuItem() ;
				menuItemPosrednik[2].Click+= new EventHandler(menuPosrednik2_Click);
				
				menuItemPosrednik[0].Text = Lang.GetString("dropSite");
				menuItemPosrednik[1].Text = Lang.GetString("dropPoSifr");
				menuItemPosrednik[2].Text = Lang.GetString("dropPoIme");
				
				contextMenuPosrednik = new ContextMenu(menuItemPosrednik) ;
				dropBtnPosrednik.ContextMenu = contextMenuPosrednik ;
				dropBtnPosrednik.ImageIndex = 0;
				
			}
			catch(Exception exp)
			{
				MessageBox.Show(exp.ToString());
			}
		}
		/// <summary>
		/// Uses the same shared komintent list as the firm lookup with the flag pair reversed, so
		/// the selection is tied to the intermediary field.
		/// </summary>
		private void menuPosrednik0_Click(object sender, EventArgs e)
		{
			m_firmaSifra = false;
			m_posrednikSifra = true;
			PregledAllKomitenti();
		}
		/// <summary>
		/// Mirrors menuKomitent1_Click for txtPosrednik, including the untrimmed emptiness check.
		/// </summary>
		private void menuPosrednik1_Click(object sender, EventArgs e)
		{
			if (this.txtPosrednik.Text != "")
			{
				string sifra = this.txtPosrednik.Text.Trim();
				m_cKomintent.Initialize();
				bool found = m_cKomintent.FindKomintentPoSifa(sifra);

				m_firmaSifra = false;
				m_posrednikSifra = true;
				ctraAllKom.Initialize(m_cKomintent);
				pnlAddCtrl.Visible = true;
				ctraAllKom.lstViewAllKomintenti.Focus();
			}
			else this.txtPosrednik.Focus();
		}
		/// <summary>
		/// Mirrors menuKomitent2_Click for txtPosrednik.
		/// </summary>
		private void menuPosrednik2_Click(object sender, EventArgs e)
		{
			if (this.txtPosrednik.Text.Trim()!="")
			{
				m_firmaSifra = false;
				m_posrednikSifra = true;
				string sifra = this.txtPosrednik.Text.Trim();
				FindKomitentPoZnaci(sifra);
			}
			else this.txtPosrednik.Focus();
		}

		/// <summary>
		/// Creates the three collection/list-control pairs (persons, payment methods, currencies),
		/// subscribes to their move, select, new and escape events, and docks each one in its own
		/// panel, hidden at first. This must run before any Pregled method, ObjectToControl or
		/// menuLice1_Click, because they use these fields.
		/// </summary>
		private void AddControlsToPanel()
		{
			
			//pnlFaktura:
			m_colLice = new CColLice();
			m_ctrlAllLica = new ctrlAllLicazaRabota();
			
			m_ctrlAllLica.MoveInAll += new  MoveInAllLicaEventHandler(m_ctrlAllLica_MoveInAll);
			m_ctrlAllLica.SelectOneofAllLica += new SelectFromAllLicaEventHandler(m_ctrlAllLica_SelectOneofAllLica);
			m_ctrlAllLica.NewLice += new NewLiceEventHandler(m_ctrlAllLica_NewLice);			   
			m_ctrlAllLica.EscapeFromLica += new EscapeFromLicaEventHandler(m_ctrlAllLica_EscapeFromLica);

			pnlAddAllLica.Controls.Add(m_ctrlAllLica);
			pnlAddAllLica.Visible = false;
			
			//----------------------------------
			m_colPlacanje = new CColPlacanje();
			m_ctrlAllPlacanja  = new ctrlAllNaciniNaPlacanje();
			
			m_ctrlAllPlacanja.MoveInAll += new MoveInAllPalcanjaEventHandler(m_ctrlAllPlacanja_MoveInAll);
			m_ctrlAllPlacanja.SelectOneofAllPlacanja += new SelectFromAllPlacanjaEventHandler(m_ctrlAllPlacanja_SelectOneofAllPlacanja);
			m_ctrlAllPlacanja.NewPlacanje+= new NewPlacanjeEventHandler(m_ctrlAllPlacanja_NewPlacanje);
			m_ctrlAllPlacanja.EscapeFromPlacanja += new EscapeFromPlacanjeEventHandler(m_ctrlAllPlacanja_EscapeFromPlacanja);

			pnlAddAllPlacanja.Controls.Add(m_ctrlAllPlacanja);
			pnlAddAllPlacanja.Visible = false;
			//----------------------------------------------------

			m_collValuti  = new CColValuti();
			m_ctrlAllValuti = new ctrlAllValuti();
			
			m_ctrlAllValuti.MoveInAll += new MoveInAllValutiEventHandler(m_ctrlAllValuti_MoveInAll);
			m_ctrlAllValuti.NewValuta += new NewValutiEventHandler(m_ctrlAllValuti_NewValuta);
			m_ctrlAllValuti.SelectOneofAllValuti += new SelectFromAllValutiEventHandler(m_ctrlAllValuti_SelectOneofAllValuti);
			m_ctrlAllValuti.EscapeFromValuti += new EscapeFromValutiEventHandler(m_ctrlAllValuti_EscapeFromValuti);

			pnlAddAllValuti.Controls.Add(m_ctrlAllValuti);
			pnlAddAllValuti.Visible = false;
			
		
		}
		
		/// <summary>
		/// Builds the button strip at runtime at 237,576, 563 by 24 pixels, with status dsDefault.
		/// Its three events carry the button actions and the escape handling back to this panel.
		/// </summary>
		private void GrpButtonFunction()
		{	
			m_grpButtonsIzleznaFaktura = new grpButtonsIzleznaFaktura();
			this.m_grpButtonsIzleznaFaktura.BackColor = System.Drawing.Color.FromArgb(clrLgtR, clrLgtG, clrLgtB);
			this.m_grpButtonsIzleznaFaktura.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.m_grpButtonsIzleznaFaktura.Location = new System.Drawing.Point(237, 576);
			this.m_grpButtonsIzleznaFaktura.Name = "m_grpButtonsIzleznaFaktura";
			this.m_grpButtonsIzleznaFaktura.Size = new System.Drawing.Size(563, 24);
			this.m_grpButtonsIzleznaFaktura.Status = DocumentStatus.dsDefault;
			this.m_grpButtonsIzleznaFaktura.TabIndex = 1;
			m_grpButtonsIzleznaFaktura.btnFakturaEvent +=new ButtonsFakturaEventHandler(m_grpButtonsIzleznaFaktura_btnFakturaEvent);
			m_grpButtonsIzleznaFaktura.EscFromButton +=new EscFromButtonsEventHandler(m_grpButtonsIzleznaFaktura_EscFromButton);
			m_grpButtonsIzleznaFaktura.EscFromButtonSaveGeneral +=new EscFromButtonSaveGeneralEventHandler(m_grpButtonsIzleznaFaktura_EscFromButtonSaveGeneral);
			
			this.Controls.Add(m_grpButtonsIzleznaFaktura);
			
			// The exit button gets the same light colour, and its focus handlers are attached here
			// rather than in the designer code.
			this.pnlIzlezButton.BackColor = System.Drawing.Color.FromArgb(clrLgtR, clrLgtG, clrLgtB);
			this.btnIzlez.BackColor = System.Drawing.Color.FromArgb(clrLgtR,clrLgtG,clrLgtB);
			this.btnIzlez.GotFocus +=new EventHandler(btnIzlez_GotFocus);
			this.btnIzlez.LostFocus +=new EventHandler(btnIzlez_LostFocus);
		}
		/// <summary>
		/// Reads the configuration entries by key and turns them into panel state and a
		/// CFiskalizacija instance. It throws at once if the IConfigFunction service cannot be
		/// obtained.
		/// </summary>
		private void ConfigStatus()
		{
			IConfigFunction iConfigFunctions  =(IConfigFunction)((ServiceManager)oXServices.Services).GetService(typeof(IConfigFunction)); 
			if(iConfigFunctions ==null) throw new Exception("iConfigFunctions"); 
			IConfigObject fiscPath =null;
			fiscPath = iConfigFunctions.GetConfig("FISCPATH");
			IConfigObject fiscPrint =null;
			fiscPrint = iConfigFunctions.GetConfig("FISCPRINT");
			IConfigObject ceniSoDDV = null;
			ceniSoDDV = iConfigFunctions.GetConfig("CENISODDV");
			IConfigObject dalisePosrednik = null;
			dalisePosrednik = iConfigFunctions.GetConfig("POSREDNIKDANE");
			IConfigObject printTipFaktura = null;
			printTipFaktura = iConfigFunctions.GetConfig("PRINTTIPFAKTURA");
			IConfigObject excelDane = null;
			excelDane = iConfigFunctions.GetConfig("EXCEL_DANE");
			IConfigObject cenaDecMesta = null;
			cenaDecMesta =  iConfigFunctions.GetConfig("CENA_DECIMALNI_MESTA");
			IConfigObject kolicinaDecMesta = null;
			kolicinaDecMesta = iConfigFunctions.GetConfig("KOLICINA_DECIMALNI_MESTA");
			IConfigObject domasnaValuta = null;
			domasnaValuta = iConfigFunctions.GetConfig("DOMASNA_VALUTA");
			//затоа што се продаваат и домашни производи
			IConfigObject dalisedomasniPro = null;
			dalisedomasniPro = iConfigFunctions.GetConfig("DALI_DOMASNI_PROIZODI");
			// Domestic products are turned on only by the exact value "D"; a missing entry or any
			// other value leaves the flag false.
			bool daliDomasniProizvodi = false;
			if(dalisedomasniPro!=null)
				if(dalisedomasniPro.Vrednost=="D")	
					daliDomasniProizvodi = true;
			
			CVratiKorisnik vrati = new CVratiKorisnik();
			CKorisnik kor = vrati.FindKorisnik();
			bool mkDDV = false;
			if(kor!=null)
			{
				// The tax number is padded with five spaces so Substring(0,2) cannot throw on an
				// empty or one-character value. For example, "4" becomes "4     " and its first
				// two characters, "4 ", do not match.
				string danocen = kor.DanocenBroj+"     ";
				// The prefix check accepts MK in Latin or Cyrillic letters, upper or lower case,
				// but not mixed case such as "Mk".
				if(danocen.Substring(0,2)=="MK" || danocen.Substring(0,2)=="mk" || danocen.Substring(0,2)=="МК" || danocen.Substring(0,2)=="мк")
					mkDDV = true;
			}
			// The fiscal object is built from the print and path values together with the two
			// flags computed above.
			fiskalizacija =new CFiskalizacija(fiscPrint.Vrednost,fiscPath.Vrednost,daliDomasniProizvodi,mkDDV);
			
			if(domasnaValuta!=null)
				m_domasnaValuta = domasnaValuta.Vrednost;
			if(cenaDecMesta !=null)
				m_cenaDecMesta = (int)cenaDecMesta.ObjectVrednost;
			if(kolicinaDecMesta !=null)
				m_kolicinaDecMesta = (int)kolicinaDecMesta.ObjectVrednost;
			// Only "D" or "N" changes m_CeniSoDDV. Any other value keeps its earlier value, which
			// then decides which DDV variant of the transport and handling costs the form reads
			// and writes.
			if(ceniSoDDV.Vrednost=="D")
				m_CeniSoDDV = true;
			else if(ceniSoDDV.Vrednost=="N")
				m_CeniSoDDV = false;
			if(fiscPath!=null)
				m_FiscalPath = fiscPath.Vrednost.Trim();
			//posrednik:
			if(dalisePosrednik.Vrednost=="D")
			{
				this.lblPosrednik.Visible = true;
				this.lblPosrednikOpis.Visible = true;
				this.txtPosrednik.Visible = true;
				this.txtPosrednik.KeyDown += new KeyEventHandler(txtPosrednik_KeyDown);
				this.txtPosrednik.KeyPress += new KeyPressEventHandler(txtPosrednik_KeyPress);
				this.dropBtnPosrednik.Visible = true;
			}
			else if(dalisePosrednik.Vrednost=="N")
			{
				this.lblPosrednik.Visible = false;
				this.lblPosrednikOpis.Visible = false;
				this.txtPosrednik.Visible = false;
				this.dropBtnPosrednik.Visible = false;
			}

			// Excel export is on only for "D"; every other value turns it off.
			if(excelDane.Vrednost=="D")
				m_exportToExcel = true;
			else
				m_exportToExcel = false;
			
			
			
		}
		/// <summary>
		/// Copies every field of m_IzleznaFaktura into the form controls. Names for codes (firm,
		/// intermediary, payment, fakturant) are looked up again from freshly initialized
		/// collections rather than taken from stored names.
		/// </summary>
		private void ObjectToControl()
		{
			this.txtIspratnicaBroj.Text = m_IzleznaFaktura.IspratnicaBroj.Trim();
			
			//prikaz na "nalog"
			this.lblNalog.Text = Convert.ToString(Math.Sign(m_IzleznaFaktura.Nalog)) + "/" + Convert.ToString(Math.Round((m_IzleznaFaktura.Nalog - Math.Sign(m_IzleznaFaktura.Nalog))*100));
			this.txtFirmaSifra.Text = m_IzleznaFaktura.FirmaSifra.Trim();
			this.txtPosrednik.Text = m_IzleznaFaktura.Posrednik.Trim();
			// One initialized collection serves both lookups, the firm and the intermediary.
			m_cKomintent.Initialize();
			CKomintent oKomintent = m_cKomintent.FindKomintent(m_IzleznaFaktura.FirmaSifra.Trim());
			CKomintent oPosrednikKomintent = m_cKomintent.FindKomintent(m_IzleznaFaktura.Posrednik.Trim());
			this.lblFirmaIme.Text = oKomintent.Ime.Trim();
			this.lblPosrednik.Text = oPosrednikKomintent.Ime.Trim(); 
			this.txtZiroSmetkaID.Text = m_IzleznaFaktura.ZiroSmetkaID.Trim();
			this.lblZiroSmetka.Text = m_IzleznaFaktura.ZiroSmetkaIme.Trim();
			this.lblDeponentnaBanka.Text = m_IzleznaFaktura.DeponentnaBanka.Trim();
			this.txtDatum.Text = m_IzleznaFaktura.Datum.ToShortDateString();
			this.txtDatumNaDDO.Text = m_IzleznaFaktura.DatumNaDDO.ToShortDateString();
			this.txtBezkamatenRok.Text = Convert.ToString(m_IzleznaFaktura.RokNaPlacanje).Trim();
			this.txtNacinNaPlacanje.Text = m_IzleznaFaktura.Placanje.Trim();
			m_colPlacanje.Initialize();
			CPlacanje oPlacanje = m_colPlacanje.FindPlacanje(m_IzleznaFaktura.Placanje.Trim());
			this.lblNacinNaPlacanjeIme.Text = oPlacanje.PlacanjeIme.Trim();
			this.txtRabat.Text = Convert.ToString(m_IzleznaFaktura.RabatProcent).Trim();
			this.txtKomentar.Text = m_IzleznaFaktura.Komentar.Trim();
			// m_CeniSoDDV picks which pair of cost fields the two text boxes show. ControlToObject
			// writes back into the same pair, so the other pair is never changed through the form.
			if(m_CeniSoDDV)
			{
				this.txtManipulativniTrosoci.Text = Convert.ToString(m_IzleznaFaktura.ManipulativniTrosociSoDDV).Trim();
				this.txtTransport.Text = Convert.ToString(m_IzleznaFaktura.TransportSoDDV).Trim();
			}
			else
			{
				this.txtManipulativniTrosoci.Text = Convert.ToString(m_IzleznaFaktura.ManipulativniTrosociBezDDV).Trim();
				this.txtTransport.Text = Convert.ToString(m_IzleznaFaktura.TransportBezDDV).Trim();
			}
			this.txtFakturantSifra.Text = m_IzleznaFaktura.FakturantID.Trim();
			m_colLice.Initialize();
			CLice oFakturant = m_colLice.FindLice(m_IzleznaFaktura.FakturantID.Trim());
			this.lblFakturant.Text = oFakturant.LiceIme.Trim();
			this.txtStokataJaPrimil.Text = m_IzleznaFaktura.StokataJaPrimil.Trim();
			this.txtDirektor.Text = m_IzleznaFaktura.Direktor.Trim();
			//stavki na faktura:	
			this.m_Stavka = m_IzleznaFaktura.Stavki; 
			if(m_Stavka.Count==0) m_lstStavki.Items.Clear();
			
			// The price decimal setting controls how DDV and amounts are formatted. With 2 places
			// and a comma group separator, 1234.5 shows as "1,234.50". Both total labels show
			// Iznos.
			this.nfi.NumberDecimalDigits = this.m_cenaDecMesta;
			this.lblDDV.Text = this.m_IzleznaFaktura.DDV.ToString("N",nfi);
			this.lblZaPlacanje.Text = m_IzleznaFaktura.Iznos.ToString("N",nfi);
			this.lblVkupno.Text = m_IzleznaFaktura.Iznos.ToString("N",nfi);
			this.txtValuta.Text = m_IzleznaFaktura.Valuta.Trim();
			this.txtKurs.Text = Convert.ToString(m_IzleznaFaktura.Kurs);
			
			// The rate box is locked when the currency equals the configured home currency, since
			// that rate is not entered by hand.
			if(m_IzleznaFaktura.Valuta.Trim()==this.m_domasnaValuta)
				this.txtKurs.Enabled=false;			 
			else 
				this.txtKurs.Enabled=true;
			//izvoz:
			m_Paleti = m_IzleznaFaktura.Paleti;
			m_Paketi = m_IzleznaFaktura.Paketi;
			m_BrutoKG = m_IzleznaFaktura.BrutoKG;
			m_NetoKG = m_IzleznaFaktura.NetoKG;
			
		}
		/// <summary>
		/// Reverse of ObjectToControl. It parses the text boxes into m_IzleznaFaktura, so a date or
		/// number text that Convert cannot parse throws to the caller.
		/// </summary>
		private void ControlToObject()
		{
			m_IzleznaFaktura.IspratnicaBroj = this.txtIspratnicaBroj.Text.Trim();
			m_IzleznaFaktura.FirmaSifra = this.txtFirmaSifra.Text.Trim();
			m_IzleznaFaktura.FirmaIme = this.lblFirmaIme.Text.Trim();
			// Nalog is always rebuilt from document type "009" and never read from the form. An
			// extension of 5 gives 1 + 5/100 = 1.05, which the label shows as "1/5".
			CTipNaDokument tip = Find_TipDokument("009");
			float nalog = 1 + Convert.ToSingle(tip.NalogEkstenzija / 100f);
			m_IzleznaFaktura.Nalog = nalog;
			m_IzleznaFaktura.Posrednik = this.txtPosrednik.Text.Trim();
			m_IzleznaFaktura.PosrednikIme = this.lblPosrednik.Text.Trim();
			DateTime Datum = Convert.ToDateTime(this.txtDatum.Text);
			DateTime DatumNadDDOFaktura = Convert.ToDateTime(this.txtDatumNaDDO.Text);
			// Formatting to a short date and parsing it again drops the time part, so the stored
			// dates fall at midnight.
			m_IzleznaFaktura.Datum = Convert.ToDateTime(Datum.ToShortDateString());
			m_IzleznaFaktura.DatumNaDDO = Convert.ToDateTime(DatumNadDDOFaktura.ToShortDateString());
			m_IzleznaFaktura.Placanje = this.txtNacinNaPlacanje.Text.Trim();
			m_IzleznaFaktura.ZiroSmetkaID =	this.txtZiroSmetkaID.Text.Trim();
			m_IzleznaFaktura.ZiroSmetkaIme = this.lblZiroSmetka.Text.Trim();
			m_IzleznaFaktura.DeponentnaBanka = this.lblDeponentnaBanka.Text.Trim();
			m_IzleznaFaktura.RabatProcent = Convert.ToSingle(this.txtRabat.Text.Trim()); 
			m_IzleznaFaktura.RokNaPlacanje = Convert.ToInt32(this.txtBezkamatenRok.Text.Trim());
			if(m_CeniSoDDV)
			{
				m_IzleznaFaktura.TransportSoDDV = Convert.ToSingle(this.txtTransport.Text.Trim());
				m_IzleznaFaktura.ManipulativniTrosociSoDDV = Convert.ToSingle(this.txtManipulativniTrosoci.Text.Trim());
			}
			else
			{
				m_IzleznaFaktura.TransportBezDDV = Convert.ToSingle(this.txtTransport.Text.Trim());
				m_IzleznaFaktura.ManipulativniTrosociBezDDV = Convert.ToSingle(this.txtManipulativniTrosoci.Text.Trim());
			}
			m_IzleznaFaktura.Komentar =	this.txtKomentar.Text.Trim();
			m_IzleznaFaktura.FakturantID = this.txtFakturantSifra.Text.Trim();
			m_IzleznaFaktura.FakturantIme = this.lblFakturant.Text.Trim();
			m_IzleznaFaktura.StokataJaPrimil = this.txtStokataJaPrimil.Text.Trim();
			m_IzleznaFaktura.Direktor = this.txtDirektor.Text.Trim();
			m_IzleznaFaktura.Valuta = this.txtValuta.Text.Trim();
			m_IzleznaFaktura.Kurs = Convert.ToSingle(this.txtKurs.Text);
			
			//работа со Stavki:
			m_IzleznaFaktura.Stavki = m_Stavka;
			//работа со колличините За Извоз:
			m_IzleznaFaktura.Paleti = m_Paleti;
			m_IzleznaFaktura.Paketi = m_Paketi;
			m_IzleznaFaktura.BrutoKG = m_BrutoKG;
			m_IzleznaFaktura.NetoKG = m_NetoKG;	

		}
		/// <summary>
		/// Resets the panel to a blank new document. Order matters: the empty object is shown
		/// first, then the nalog label and the defaults overwrite the blank controls.
		/// </summary>
		private void NovaIzleznaFaktura()
		{
			m_firmaSifra = false;
			m_posrednikSifra = false;
			// Reports the current operation ("new") to whoever listens on SendCurrentOperation.
			this.SendCurrentOperation(this, new SendCurrentOperationEventArgs(" - ("  + Lang.GetString("nova") + ")"));

			m_IzleznaFaktura = new CIzleznaFaktura();
			m_IzleznaFaktura.PraznaFaktura();
			ObjectToControl();
			// The nalog label is recomputed from type "009" because the blank document's own Nalog
			// may not reflect that type; the formula is the same one ControlToObject uses.
			CTipNaDokument tip = Find_TipDokument("009");
			float nalog = 1 + Convert.ToSingle(tip.NalogEkstenzija / 100f);
			this.lblNalog.Text = Convert.ToString(Math.Sign(nalog)) + "/" + Convert.ToString(Math.Round((nalog - Math.Sign(nalog))*100));
			m_DocumentStatus = DocumentStatus.dsNov;
			this.m_grpButtonsIzleznaFaktura.Status = DocumentStatus.dsNov;
			this.txtBrojFaktura.Enabled = false;
			// Account, payment method and fakturant are filled from the configured defaults after
			// ObjectToControl, so they are not cleared by the blank object.
			this.txtZiroSmetkaID.Text = FindAktivnaZiroSmetka();
			this.txtNacinNaPlacanje.Text = FindDefaultPlacanje();
			this.txtFakturantSifra.Text = FindDefaultLice();
			// If no default currency is found, the currency and rate boxes keep the blank
			// document's values.
			CValuti oValuti = FindDefaultValuta();
			if(oValuti!=null)
			{
				this.txtValuta.Text = oValuti.Valuta.Trim();
				this.txtKurs.Text = Convert.ToString(oValuti.Kurs);
				if(oValuti.Valuta==m_domasnaValuta)
					this.txtKurs.Enabled = false;
				else
					this.txtKurs.Enabled = true;
			}
			m_grpFaktura.Enabled = true;
			this.m_grpButtonsIzleznaFaktura.Focus();
			// Both saved flags are cleared so the new document counts as unsaved, for header and
			// whole document alike.
			m_snimeniGeneralii = false;
			m_snimenaFaktura = false;
		}

		/// <summary>
		/// Puts the form in header/footer editing mode: the header and footer groups are enabled,
		/// the item list and its buttons are disabled, and the button strip gets dsEditGeneral. The
		/// dark colour marks the active groups on a light background.
		/// </summary>
		private void GeneraliiNaFaktura()
		{
			this.m_grpHeaderFaktura.Enabled  = true;
			this.m_grpFooterFaktura.Enabled  = true;
			this.m_lstStavki.Enabled = false;
			this.pnlListViewButton.Enabled = false;
			this.grpBoxListView.BackColor = System.Drawing.Color.FromArgb(clrLgtR,clrLgtG,clrLgtB);
			
			m_grpButtonsIzleznaFaktura.Status = DocumentStatus.dsEditGeneral;
			this.txtFirmaSifra.Focus();
			this.BackColor = System.Drawing.Color.FromArgb(clrLgtR,clrLgtG,clrLgtB);
			m_grpHeaderFaktura.BackColor = System.Drawing.Color.FromArgb(clrDrkR,clrDrkG,clrDrkB);
			m_grpFooterFaktura.BackColor   = System.Drawing.Color.FromArgb(clrDrkR,clrDrkG,clrDrkB);
			// A document that was already saved is reported as a correction rather than new.
			if(m_snimenaFaktura)
			{
				this.SendCurrentOperation(this, new SendCurrentOperationEventArgs(" - ("  + Lang.GetString("fakturaKorekcija") + ")"));
			}
		}
	}
}
