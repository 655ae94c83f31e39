/*
 * Runs the operations of the outgoing-invoice panel: checking and saving the header, keeping the
 * line items in step between the list m_Stavka and the list view, recalculating totals, numbering
 * and saving the invoice, optional Excel export, and sending the invoice to the fiscal device as a
 * sale or a storno. Two flags carry the workflow: m_snimeniGeneralii is set once the header is
 * accepted, and m_snimenaFaktura once the invoice has been saved. Each step also sets the Status
 * of m_grpButtonsIzleznaFaktura, which the button group uses to decide what to offer next. The
 * usual order is SaveGeneral, then item entry through StavkiVoFakturata, DodajStavka and
 * KoregirajStavka, then SaveIzleznaFaktura, then Fiskaliziraj or Storniraj.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using System.Data.SqlClient;

//Klasi za komunikacija so baza
using evveVio.Common;


using evveVio.Fiskalizacija;
using evveVio.IzlezniFakturi;

using evveVio;
using OTypes;

using ObjectX.IServices.MultiLang;


namespace Accounting
{
	public partial class pnlIzleznaFaktura : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// snima podatoci za izlezna fakturata i prkazuje ih na forma
        /// </summary>
        private void SaveGeneral()
        {
            // The header is accepted only when firm code, payment method, invoicer code and
            // currency are all non-empty; whitespace alone counts as filled in.
            if (txtFirmaSifra.Text != ""
                && txtNacinNaPlacanje.Text != ""
                && txtFakturantSifra.Text != ""
                && txtValuta.Text != "")
            {
                // Locking the header and footer groups and switching the status to
                // dsEditGeneralOpen ends header editing, so the button group now offers the item
                // stage.
                this.m_grpHeaderFaktura.Enabled = false;
                this.m_grpFooterFaktura.Enabled = false;

                this.m_grpButtonsIzleznaFaktura.Status = DocumentStatus.dsEditGeneralOpen;
                
                // The panel takes the dark colour and the two groups take the light one;
                // EscapeFromTextBox applies the same scheme when editing is abandoned.
                this.BackColor = Color.FromArgb(clrDrkR, clrDrkG, clrDrkB);
                m_grpHeaderFaktura.BackColor = Color.FromArgb(clrLgtR, clrLgtG, clrLgtB);
                m_grpFooterFaktura.BackColor = Color.FromArgb(clrLgtR, clrLgtG, clrLgtB);

                // The flag is set before ControlToObject so that EscapeFromTextBox, run later,
                // keeps the header instead of emptying the invoice.
                m_snimeniGeneralii = true;
                this.ControlToObject();

                // Totals are recomputed right away so the labels reflect the new header, for
                // example a change of currency.
                PresmetajJaFakturata();
            }
            else
            {
                MessageBox.Show(Lang.GetString("messUncompletedData"), Lang.GetString("messWarning"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                txtFirmaSifra.Focus();
            }
        }

        private void CancelGeneral()
        {
            // The invoice object is reset first, and ObjectToControl then copies its empty values
            // back into the controls; the order matters, because otherwise the old text would stay
            // on screen.
            m_IzleznaFaktura.PraznaFaktura();
            //ove e potrebno radi promena na ime na nacin na placanje i drugo
            this.ObjectToControl();

            m_grpHeaderFaktura.Enabled = false;
            m_grpFooterFaktura.Enabled = false;

            m_grpButtonsIzleznaFaktura.Status = DocumentStatus.dsNov;
        }

        private void PresmetajJaFakturata()
        {
            // nfi is shared with the item display code, which changes its decimal digits, so it
            // must be set back to the price precision before any total is formatted.
            nfi.NumberDecimalDigits = m_cenaDecMesta;

            // The object receives the current item list before it computes, so the totals always
            // match what is shown in the list view.
            m_IzleznaFaktura.Stavki = m_Stavka;
            m_IzleznaFaktura.PresmetajJaFakturata(m_domasnaValuta);
                
            // Only the amount to pay goes through cZaokruziNaDve; VAT and total are shown through
            // the N format alone.
            float Zaokruzeno = cZaokruziNaDve.ZaokruziNaDveDecimali(m_IzleznaFaktura.Iznos);
            lblZaPlacanje.Text = Zaokruzeno.ToString("N", nfi);
            // The VAT label adds three parts: VAT on the goods, on transport and on handling
            // costs.
            lblDDV.Text = (m_IzleznaFaktura.DDV + m_IzleznaFaktura.DDV_Transport + m_IzleznaFaktura.DDV_ManTrosok).ToString("N", nfi);
            lblVkupno.Text = m_IzleznaFaktura.Vkupno.ToString("N", nfi);
        }

        private void DodajStavka(CStavka Stavka)
        {
            // The row number is the row count before the add, plus one; with three rows already
            // present, the new row shows "4".
            int nextIndex = this.m_lstStavki.Items.Count;
            CStavka Stv = new CStavka();

            Stv = Stavka;

            // A line with zero quantity is dropped without a message; it reaches neither the list
            // view nor m_Stavka.
            if (Stv.Kolicina != 0)
            {
                System.Windows.Forms.ListViewItem itemStavka = new System.Windows.Forms.ListViewItem();
                itemStavka.Text = (nextIndex + 1).ToString().Trim();

                itemStavka.SubItems.Add(Stv.Proizvod.ProizvodSifra);
                itemStavka.SubItems.Add(Stv.Proizvod.ProizvodIme);
                itemStavka.SubItems.Add(Stv.Proizvod.Edmerka.Edmerka);

                // Single-digit rates get a leading space so the bracketed percentages line up; a
                // rate of 5 is shown as "( 5% )" and 18 as "(18% )".
                string tp = Stv.TarifaProcent.ToString();
                if (tp.Length == 1) tp = " " + tp;

                itemStavka.SubItems.Add(Stv.Tarifa + "  ( " + tp + "% )");
            
                // The discount always shows two decimals, so 2.5 becomes "2.50%".
                itemStavka.SubItems.Add(Convert.ToString(string.Format("{0:f2}", Stv.RabatProcent)) + "%");

                // Quantity and price use different precisions, so the shared nfi is changed before
                // each of the two values is formatted.
                nfi.NumberDecimalDigits = m_kolicinaDecMesta;
                itemStavka.SubItems.Add(Stv.Kolicina.ToString("N", nfi));

                nfi.NumberDecimalDigits = m_cenaDecMesta;
                itemStavka.SubItems.Add(Stv.ProdaznaCena.ToString("N", nfi));

                m_lstStavki.Items.Add(itemStavka);
                itemStavka.EnsureVisible();

                // m_Stavka and the list view rows are kept in the same order, so row i shows item
                // i; KoregirajStavka depends on this when it uses one index for both.
                this.m_Stavka.Add(Stv);
            }
        }

        /// <summary>
        /// Replaces the item at index with the edited one, or deletes it when the new quantity is
        /// zero, and then puts the selection back on a sensible row.
        /// </summary>
        private void KoregirajStavka(CStavka Stavka, int index)
        {
            CStavka Stv = new CStavka();
            Stv = Stavka;

            //JA BRISE BILO KOJA STAVKA AKO KOLICINA E 0
            if (Stv.Kolicina != 0)
            {       
                // Removing and then inserting at the same index replaces the item while leaving
                // every other position unchanged.
                m_Stavka.RemoveAt(index);
                m_Stavka.Insert(index, Stv);

                // The replacement row is built exactly as in DodajStavka, but it is numbered from
                // index, so the row keeps its original number.
                System.Windows.Forms.ListViewItem itemStavka = new System.Windows.Forms.ListViewItem();
                itemStavka.Text = (index + 1).ToString().Trim();

                itemStavka.SubItems.Add(Stv.Proizvod.ProizvodSifra);
                itemStavka.SubItems.Add(Stv.Proizvod.ProizvodIme);
                itemStavka.SubItems.Add(Stv.Proizvod.Edmerka.Edmerka);

                string tp = Stv.TarifaProcent.ToString();
                if (tp.Length == 1) tp = " " + tp;

                itemStavka.SubItems.Add(Stv.Tarifa + "  ( " + tp + "% )");
            
                itemStavka.SubItems.Add(Convert.ToString(string.Format("{0:f2}", Stv.RabatProcent)) + "%");

                nfi.NumberDecimalDigits = m_kolicinaDecMesta;
                itemStavka.SubItems.Add(Stv.Kolicina.ToString("N", nfi));

                nfi.NumberDecimalDigits = m_cenaDecMesta;
                itemStavka.SubItems.Add(Stv.ProdaznaCena.ToString("N", nfi));

                //dodadi kako prva, a posle nad toa izbrishi ja vo posakuvaniot red
                m_lstStavki.Items.Insert(index, itemStavka);
                itemStavka.EnsureVisible();

                // After the insert, the old row has moved down to index + 1, so removing it there
                // leaves only the new row at index.
                m_lstStavki.Items[index + 1].Remove();

                //Azuriraj gi stavkite
                m_lstStavki.Update();
                m_lstStavki.Refresh();

                if (m_lstStavki.Items.Count != 0)
                {
                    // The edited row is selected and focused again so keyboard editing continues
                    // on the same line.
                    m_lstStavki.Items[index].Selected = true;
                    m_lstStavki.Items[index].Focused = true;
                }
            }
            else
            {
                // In the zero-quantity case the item is removed, and every row is rebuilt from
                // m_Stavka so the numbers close the gap; deleting row 2 of 4 renumbers the old
                // rows 3 and 4 as 2 and 3.
                m_Stavka.RemoveAt(index);

                if (m_lstStavki.Items != null)
                    m_lstStavki.Items.Clear();

                // i counts the rebuilt rows, so after the loop it equals the number of remaining
                // items.
                int i = 0;
                foreach (CStavka stavkaZaIspis in m_Stavka)
                {
                    System.Windows.Forms.ListViewItem itemStavka = new System.Windows.Forms.ListViewItem();
                    itemStavka.Text = (i + 1).ToString().Trim();

                    itemStavka.SubItems.Add(stavkaZaIspis.Proizvod.ProizvodSifra);
                    itemStavka.SubItems.Add(stavkaZaIspis.Proizvod.ProizvodIme);
                    itemStavka.SubItems.Add(stavkaZaIspis.Proizvod.Edmerka.Edmerka);

                    string tp = stavkaZaIspis.TarifaProcent.ToString();
                    if (tp.Length == 1) tp = " " + tp;

                    itemStavka.SubItems.Add(stavkaZaIspis.Tarifa + "  ( " + tp + "% )");

                    itemStavka.SubItems.Add(Convert.ToString(string.Format("{0:f2}", stavkaZaIspis.RabatProcent)) + "%");

                    nfi.NumberDecimalDigits = m_kolicinaDecMesta;
                    itemStavka.SubItems.Add(stavkaZaIspis.Kolicina.ToString("N", nfi));

                    nfi.NumberDecimalDigits = m_cenaDecMesta;
                    itemStavka.SubItems.Add(stavkaZaIspis.ProdaznaCena.ToString("N", nfi));

                    this.m_lstStavki.Items.Add(itemStavka);
                    itemStavka.EnsureVisible();

                    i++;
                }

                // When nothing is left, the hint label is shown in place of a selection.
                if (i == 0)
                    this.lblPressInsert.Visible = true;
                else
                {
                    //ako e posledna grupa, zatoa index go postavuvam za eden pomalo
                    if (m_lstStavki.Items.Count > index)
                    {
                        //Azuriraj gi stavkite
                        m_lstStavki.Update();
                        // If a row still exists at the deleted position, the row that moved into
                        // it is selected.
                        m_lstStavki.Refresh();

                        if (m_lstStavki.Items.Count != 0)
                        {
                            m_lstStavki.Items[index].Selected = true;
                            m_lstStavki.Items[index].Focused = true;
                        }
                    }
                    else
                    {
                        //Azuriraj gi stavkite
                        m_lstStavki.Update();
                        // When the last row was deleted, no row exists at index, so the row before
                        // it is chosen; with three rows, deleting index 2 leaves two rows, and
                        // index 1 is selected.
                        m_lstStavki.Refresh();

                        if (m_lstStavki.Items.Count != 0)
                        {
                            m_lstStavki.Items[index - 1].Selected = true;
                            m_lstStavki.Items[index - 1].Focused = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the item stage: it enables the list and its buttons, sets the status to dsNovOpen
        /// and puts focus on the list.
        /// </summary>
        private void StavkiVoFakturata()
        {
            this.m_grpFaktura.Enabled = true;
            this.m_lstStavki.Enabled = true;

            //Azuriraj gi stavkite
            m_lstStavki.Update();
            m_lstStavki.Refresh();

            pnlListViewButton.Enabled = true;

            grpBoxListView.BackColor = Color.FromArgb(clrDrkR, clrDrkG, clrDrkB);
            this.m_grpButtonsIzleznaFaktura.Status = DocumentStatus.dsNovOpen;
            
            this.BackColor = Color.FromArgb(clrLgtR, clrLgtG, clrLgtB);

            // An invoice that was already saved is being corrected, so the current-operation
            // caption gets the correction suffix.
            if (m_snimenaFaktura)
            {
                this.SendCurrentOperation(this, new SendCurrentOperationEventArgs(" - (" + Lang.GetString("fakturaKorekcija") + ")"));
            }

            if (m_lstStavki.Items.Count == 0)
                lblPressInsert.Visible = true;

            // Both Focus and ActiveControl are set so the list view receives the keyboard input
            // that follows.
            m_lstStavki.Focus();
            this.ActiveControl = this.m_lstStavki;

            // The last row is selected so that work resumes at the end of the list.
            if (m_lstStavki.Items.Count != 0)
            {
                int itemCount = m_lstStavki.Items.Count;
                m_lstStavki.Items[itemCount - 1].Selected = true;
                m_lstStavki.Items[itemCount - 1].Focused = true;
            }
        }

        private string FindAktivnaZiroSmetka()
        {
            string AktivnaZiro = "";

            return AktivnaZiro;
        }

        /// <summary>
        /// Returns the description of the default payment method, or an empty string when the
        /// lookup reports Najde as false.
        /// </summary>
        private string FindDefaultPlacanje()
        {
            string placanje = "";

            evveVio.Common.CVratiNacinNaPlacanje defaultP = new evveVio.Common.CVratiNacinNaPlacanje();
            CSuccesfullNajde isNajde = defaultP.FindDefaultPlacanje();

            if (isNajde.Najde)
            {
                return isNajde.Opis;
            }

            return placanje;
        }

        /// <summary>
        /// Returns the name of the active person; if there is no active person, or the name is
        /// empty, it returns string.Empty.
        /// </summary>
        private string FindDefaultLice()
        {
            string defaultlice = string.Empty;

            evveVio.Common.CVratiLice default_lice = new evveVio.Common.CVratiLice();
            CLice Aktivno_Lice = default_lice.FindAktivnoLice();
            if (Aktivno_Lice != null)
                if (Aktivno_Lice.Lice != "")
                    defaultlice = Aktivno_Lice.Lice;

            return defaultlice;
        }

        /// <summary>
        /// Returns whatever FindAktivnaValuta gives back, including null; callers need to check for
        /// it.
        /// </summary>
        private CValuti FindDefaultValuta()
        {
            CValuti Aktivnavaluta = null;
            evveVio.Common.CVratiValuta vv = new evveVio.Common.CVratiValuta();
            Aktivnavaluta = vv.FindAktivnaValuta();
            return Aktivnavaluta;
        }

        /// <summary>
        /// Leaves header editing. If the header was never accepted, the invoice is emptied;
        /// otherwise the status goes back to the stage the invoice had reached.
        /// </summary>
        private void EscapeFromTextBox()
        {
            if (m_snimeniGeneralii == false)
            {
                
                m_IzleznaFaktura.PraznaFaktura();
                //ove e potrebno radi promena na ime na nacin na placanje i drugo
                this.ObjectToControl();

                // Document type "009" is the same numbering key used by GeneriranBrojNaFaktura and
                // SaveIzleznaFaktura.
                CTipNaDokument Tip = Find_TipDokument("009");
                // NalogEkstenzija is turned into a fraction added to 1; a value of 5 gives 1.05.
                float nalog = 1 + System.Convert.ToSingle(Tip.NalogEkstenzija / 100f);
                // The label shows the whole part, the sign of nalog, then the fractional part
                // times 100, rounded; 1.05 gives "1/5", and the rounding removes float error such
                // as 4.9999.
                lblNalog.Text = System.Convert.ToString(System.Math.Sign(nalog)) + "/" + System.Convert.ToString(System.Math.Round((nalog - System.Math.Sign(nalog)) * 100));

                m_grpButtonsIzleznaFaktura.Status = DocumentStatus.dsNov;
            }
            else
            {
                // With the header already saved, the status depends on whether the whole invoice
                // was saved: dsNovOpen after a save, dsEditGeneralOpen before one.
                if (m_snimenaFaktura)
                {
                    m_grpButtonsIzleznaFaktura.Status = DocumentStatus.dsNovOpen;
                }
                else
                {
                    m_grpButtonsIzleznaFaktura.Status = DocumentStatus.dsEditGeneralOpen;
                }
            }

            // Both branches finish by locking the header and footer and restoring the colours that
            // SaveGeneral uses.
            this.m_grpHeaderFaktura.Enabled = false;
            this.m_grpFooterFaktura.Enabled = false;

            this.BackColor = Color.FromArgb(clrDrkR, clrDrkG, clrDrkB);
            m_grpHeaderFaktura.BackColor = Color.FromArgb(clrLgtR, clrLgtG, clrLgtB);
            m_grpFooterFaktura.BackColor = Color.FromArgb(clrLgtR, clrLgtG, clrLgtB);
        }

        /// <summary>
        /// Returns the last number stored for numbering "009", plus one, as text; "41" gives "42".
        /// If the stored text is empty it is returned unchanged, and text that is not an integer
        /// makes int.Parse throw.
        /// </summary>
        private string GeneriranBrojNaFaktura()
        {
            string Numeracija = "009";
            CVratiRedenBroj egb = new CVratiRedenBroj();
            CSuccesfullNajde isNajde = egb.FindLastNumber(Numeracija);

            string nextNum = isNajde.Opis.Trim();
            if (nextNum != "")
            {
                int broj = int.Parse(nextNum);
                broj = broj + 1;

                nextNum = System.Convert.ToString(broj).Trim();
            }

            return nextNum;
        }

        /// <summary>
        /// The next document ID is the last stored ID plus one; this call only reads the counter
        /// and does not reserve the ID.
        /// </summary>
        private int GeneriranDocumentIDNaFaktura()
        {
            CVratiArhivskiBroj ab = new CVratiArhivskiBroj();
            int nextID = ab.FindLastDokumentID();
            nextID = nextID + 1;

            return nextID;
        }

        private CTipNaDokument Find_TipDokument(string numeracija)
        {
            CTipNaDokument Tip = new CTipNaDokument();

            evveVio.Common.CVratiRedenBroj vratiRedenBroj = new evveVio.Common.CVratiRedenBroj();
            Tip = vratiRedenBroj.FindTipDokument(numeracija);

            return Tip;
        }

        /// <summary>
        /// Saves the invoice. A new invoice gets a document ID and, if none was typed, a generated
        /// number; after a successful first save the counters are advanced.
        /// </summary>
        private void SaveIzleznaFaktura()
        {
            // The document ID is given only on the first save, so saving a correction keeps the
            // same ID.
            if (m_snimenaFaktura == false)
            {
                m_IzleznaFaktura.DocumentID = this.GeneriranDocumentIDNaFaktura();
            }

            if (txtBrojFaktura.Text != "")
            {
                m_IzleznaFaktura.Broj = txtBrojFaktura.Text.Trim();
            }
            else
            {
                // A generated number is the next sequence number, a slash and the firm code; with
                // next number 42 and firm 105 it is "42/105". An empty sequence result gives just
                // "/" and the firm code.
                m_IzleznaFaktura.Broj = this.GeneriranBrojNaFaktura() + "/" + txtFirmaSifra.Text;
                txtBrojFaktura.Text = m_IzleznaFaktura.Broj.Trim();
            }

            // The invoice type depends on m_slobodenVnes and is set on every save, so a correction
            // is stored with the current mode.
            if (m_slobodenVnes)
            {
                m_IzleznaFaktura.TipNaIzleznaFaktura = (int)TipFakturi.Izlezna_Faktura_SLV_Inter;
            }
            else
            {
                m_IzleznaFaktura.TipNaIzleznaFaktura = (int)TipFakturi.Normalna_Izlezna_Faktura;
            }

            if (m_IzleznaFaktura.Save())
            {
                if (m_snimenaFaktura == false)
                {
                    string Numeracija = "009";
                    CDodeliBroj dan = new CDodeliBroj();
                    // Both values are computed again from the stored counters, so they match the
                    // ones used above as long as nothing changed the counters in between;
                    // DodeliBroj then records them.
                    int newLastNumber = int.Parse(this.GeneriranBrojNaFaktura());
                    int newDocumentID = this.GeneriranDocumentIDNaFaktura();
                    dan.DodeliBroj(Numeracija, newLastNumber, newDocumentID);
                }

                this.SendCurrentOperation(this, new SendCurrentOperationEventArgs(" - (" + Lang.GetString("snimena") + ")"));
                m_grpButtonsIzleznaFaktura.Status = DocumentStatus.dsTempSaveAndFiscal;
                // Once this flag is set, later saves skip ID assignment and counter registration,
                // and StavkiVoFakturata shows the correction caption.
                m_snimenaFaktura = true;

                // Export runs only after a successful save, so the sheet receives the invoice as
                // it was stored.
                ExportToExcel();
            }
            else
            {
                MessageBox.Show(Lang.GetString("noSaveFaktura"), Lang.GetString("messWarning"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void ExportToExcel()
        {
            try
            {
                // Export needs both a licensed fakturaExcel and m_exportToExcel; if either is
                // missing, nothing is written.
                if (fakturaExcel.IsLicenced == true)
                {
                    if (m_exportToExcel == true)
                    {
                        this.fakturaExcel.Start();
                        this.fakturaExcel.CahngeActivSheet("General");

                        this.fakturaExcel.AddFakturaToExcel(m_IzleznaFaktura);
                        // The row is found after AddFakturaToExcel and passed to ExportToExcel, so
                        // the order of these calls matters.
                        int LastRow = fakturaExcel.FindNextFreeRow();
                        this.fakturaExcel.ExportToExcel(LastRow);

                        this.fakturaExcel.Save();
                        this.fakturaExcel.Stop();
                    }
                }
            }
            catch (Exception excel)
            {
                // Any failure is shown in full and Stop is still called, so Excel is shut down on
                // the error path as well.
                MessageBox.Show(excel.ToString());
                this.fakturaExcel.Stop();
            }

            // The collection runs on every path, whether or not an export took place.
            GC.Collect();
        }

        private void PecatiFaktura()
        {
            // The single argument true is passed on to PrintORPreviewTipFaktura; what it selects
            // is decided inside CPrintORPreviewFaktura.
            CPrintORPreviewFaktura pf = new CPrintORPreviewFaktura(m_IzleznaFaktura);
            pf.PrintORPreviewTipFaktura(true);
        }

        private void Fiskaliziraj()
        {
            // A modal confirmation dialog is shown; once it closes, DaNe decides whether
            // fiscalisation runs.
            m_frmIzlez = new frmIzlez(Lang.GetString("toFiscal"),Lang.GetString("IzleznaFaktura"));
            m_frmIzlez.IzlezOdFaktura += new IzlezOdFakturaEventHandler(m_frmIzlez_IzlezOdFaktura);

            // The dialog is placed at a fixed offset from the item list, converted to screen
            // coordinates.
            Point P = new Point(m_lstStavki.Location.X + 361, m_lstStavki.Location.Y + 100);
            m_frmIzlez.Location = this.PointToScreen(P);
            m_frmIzlez.ShowDialog();
            // The dialog is disposed before DaNe is read, so the answer must already be stored in
            // the field by then.
            m_frmIzlez.Dispose();

            if (DaNe)
            {
                PovikajFiskalizacija();
            }
        }
        private void PovikajFiskalizacija()
        {
            // Without a fiscal licence the method does nothing, and the fiscal status is not
            // recorded.
            if (fiskalizacija.IsLicenced)
            {
                bool fiskal = false;
                bool storno = false;

                // Lines with positive quantity set fiskal, and all others, zero included, set
                // storno; one invoice can therefore trigger both passes.
                foreach (CStavka stav in m_IzleznaFaktura.Stavki)
                {
                    if (stav.Kolicina > 0)
                        fiskal = true;
                    else
                        storno = true;
                }

                string placanje = m_IzleznaFaktura.Placanje.Trim();

                float vkupno = m_IzleznaFaktura.Iznos;

                if (fiskal)
                {
                    // Each pass calls the device in a fixed order: one call with step 1, one
                    // step-2 call for each line sent, then steps 3, 4 and 5 with no item data.
                    fiskalizacija.Fiskalizacija(1, "1", "0", "1", "", 0, 0, 0, placanje, vkupno, false);

                    foreach (CStavka stav in m_IzleznaFaktura.Stavki)
                    {
                        // Lines with an empty product code are skipped, and so are lines whose
                        // sign does not belong to this pass.
                        if (stav.Proizvod.ProizvodSifra != "")
                        {
                            if (stav.Kolicina > 0)
                            {
                                fiskalizacija.Fiskalizacija(2, "1", "0", "1", stav.Proizvod.ProizvodIme, stav.TarifaProcent, stav.CenaSoRabat, stav.Kolicina, placanje, vkupno, stav.Proizvod.DomasenProizvod);
                            }
                        }
                    }
                
                    // Handling costs and transport are sent as extra step-2 lines with quantity 1
                    // and a fixed rate of 18.00; when both passes run, they are sent in each.
                    if (m_IzleznaFaktura.ManipulativniTrosoci != 0)
                    {
                        float ManTrosoci = m_IzleznaFaktura.ManipulativniTrosoci;
                        fiskalizacija.Fiskalizacija(2, "1", "0", "1", "Manipulativni Tro{oci", (float)18.00, ManTrosoci, 1, placanje, vkupno, false);
                    }
                    if (m_IzleznaFaktura.Transport != 0)
                    {
                        float Transport = m_IzleznaFaktura.Transport;
                        fiskalizacija.Fiskalizacija(2, "1", "0", "1", "Transport", (float)18.00, Transport, 1, placanje, vkupno, false);
                    }

                    fiskalizacija.Fiskalizacija(3, "1", "0", "1", "", 0, 0, 0, placanje, vkupno, false);
                    fiskalizacija.Fiskalizacija(4, "1", "0", "1", "", 0, 0, 0, placanje, vkupno, false);
                    fiskalizacija.Fiskalizacija(5, "1", "0", "1", "", 0, 0, 0, placanje, vkupno, false);
                }
                   
                if (storno)
                {
                    fiskalizacija.Storniranje(1, "1", "0", "1", "", 0, 0, 0, placanje, vkupno, false);

                    foreach (CStavka stav in m_IzleznaFaktura.Stavki)
                    {
                        if (stav.Proizvod.ProizvodSifra != "")
                        {
                            if (stav.Kolicina < 0)
                            {
                                // Negative quantities are negated, so the storno pass always sends
                                // positive quantities; -3 is sent as 3.
                                fiskalizacija.Storniranje(2, "1", "0", "1", stav.Proizvod.ProizvodIme, stav.TarifaProcent, stav.CenaSoRabat, -stav.Kolicina, placanje, vkupno, stav.Proizvod.DomasenProizvod);
                            }
                        }
                    }
                
                    if (m_IzleznaFaktura.ManipulativniTrosoci != 0)
                    {
                        float ManTrosoci = m_IzleznaFaktura.ManipulativniTrosoci;
                        fiskalizacija.Storniranje(2, "1", "0", "1", "Manipulativni Tro{oci", (float)18.00, ManTrosoci, 1, placanje, vkupno, false);
                    }
                    if (m_IzleznaFaktura.Transport != 0)
                    {
                        float Transport = m_IzleznaFaktura.Transport;
                        fiskalizacija.Storniranje(2, "1", "0", "1", "Transport", (float)18.00, Transport, 1, placanje, vkupno, false);
                    }

                    fiskalizacija.Storniranje(3, "1", "0", "1", "", 0, 0, 0, placanje, vkupno, false);
                    fiskalizacija.Storniranje(4, "1", "0", "1", "", 0, 0, 0, placanje, vkupno, false);
                    fiskalizacija.Storniranje(5, "1", "0", "1", "", 0, 0, 0, placanje, vkupno, false);
                }

                // The status is recorded after both passes, even if neither ran because there were
                // no items. Exceptions are not caught here, so a device error leaves the status
                // unchanged.
                StatusFiskalenNaFaktura("Fiskalizirana", m_IzleznaFaktura.DocumentID);
                this.m_grpButtonsIzleznaFaktura.Status = DocumentStatus.dsFiskaliziraj;
            }
        }

        /// <summary>
        /// Same flow as Fiskaliziraj with the storno prompt: PovikajStorniranje runs only when DaNe
        /// is true.
        /// </summary>
        private void Storniraj()
        {
            m_frmIzlez = new frmIzlez(Lang.GetString("toStorno"), Lang.GetString("IzleznaFaktura"));
            m_frmIzlez.IzlezOdFaktura += new IzlezOdFakturaEventHandler(m_frmIzlez_IzlezOdFaktura);
            Point P = new Point(m_lstStavki.Location.X + 361, m_lstStavki.Location.Y + 100);
            m_frmIzlez.Location = this.PointToScreen(P);
            m_frmIzlez.ShowDialog();
            m_frmIzlez.Dispose();

            if (DaNe)
            {
                PovikajStorniranje();
            }
        }
        private void PovikajStorniranje()
        {
            try
            {
                if (fiskalizacija.IsLicenced)
                {
                    bool fiskal = false;
                    bool storno = false;

                    // Here the flags are reversed compared with PovikajFiskalizacija: negative
                    // quantities set fiskal, while zero and positive set storno.
                    foreach (CStavka stav in m_IzleznaFaktura.Stavki)
                    {
                        if (stav.Kolicina < 0)
                            fiskal = true;
                        else
                            storno = true;
                    }

                    string placanje = m_IzleznaFaktura.Placanje.Trim();

                    float vkupno = m_IzleznaFaktura.Iznos;

                    // The storno pass runs first and sends the positive lines through Storniranje;
                    // the fiscal pass then sends the negative lines, negated, through
                    // Fiskalizacija. The step order 1, 2, 3, 4, 5 is the same as in
                    // PovikajFiskalizacija.
                    if (storno)
                    {
                        fiskalizacija.Storniranje(1, "1", "0", "1", "", 0, 0, 0, placanje, vkupno, false);

                        foreach (CStavka stav in m_IzleznaFaktura.Stavki)
                        {
                            if (stav.Proizvod.ProizvodSifra != "")
                            {
                                if (stav.Kolicina > 0)
                                {
                                    fiskalizacija.Storniranje(2, "1", "0", "1", stav.Proizvod.ProizvodIme, stav.TarifaProcent, stav.CenaSoRabat, stav.Kolicina, placanje, vkupno, stav.Proizvod.DomasenProizvod);
                                }
                            }
                        }
                        if (m_IzleznaFaktura.ManipulativniTrosoci != 0)
                        {
                            float ManTrosoci = m_IzleznaFaktura.ManipulativniTrosoci;
                            fiskalizacija.Storniranje(2, "1", "0", "1", "Manipulativni Tro{oci", (float)18.00, ManTrosoci, 1, placanje, vkupno, false);
                        }
                        if (m_IzleznaFaktura.Transport != 0)
                        {
                            float Transport = m_IzleznaFaktura.Transport;
                            fiskalizacija.Storniranje(2, "1", "0", "1", "Transport", (float)18.00, Transport, 1, placanje, vkupno, false);
                        }

                        fiskalizacija.Storniranje(3, "1", "0", "1", "", 0, 0, 0, placanje, vkupno, false);
                        fiskalizacija.Storniranje(4, "1", "0", "1", "", 0, 0, 0, placanje, vkupno, false);
                        fiskalizacija.Storniranje(5, "1", "0", "1", "", 0, 0, 0, placanje, vkupno, false);
                    }
                    if (fiskal)
                    {
                        fiskalizacija.Fiskalizacija(1, "1", "0", "1", "", 0, 0, 0, placanje, vkupno, false);

                        foreach (CStavka stav in m_IzleznaFaktura.Stavki)
                        {
                            if (stav.Proizvod.ProizvodSifra != "")
                            {
                                if (stav.Kolicina < 0)
                                {
                                    fiskalizacija.Fiskalizacija(2, "1", "0", "1", stav.Proizvod.ProizvodIme, stav.TarifaProcent, stav.CenaSoRabat, -stav.Kolicina, placanje, vkupno, stav.Proizvod.DomasenProizvod);
                                }
                            }
                        }
                        if (m_IzleznaFaktura.ManipulativniTrosoci != 0)
                        {
                            float ManTrosoci = m_IzleznaFaktura.ManipulativniTrosoci;
                            fiskalizacija.Fiskalizacija(2, "1", "0", "1", "Manipulativni Tro{oci", (float)18.00, ManTrosoci, 1, placanje, vkupno, false);
                        }
                        if (m_IzleznaFaktura.Transport != 0)
                        {
                            float Transport = m_IzleznaFaktura.Transport;
                            fiskalizacija.Fiskalizacija(2, "1", "0", "1", "Transport", (float)18.00, Transport, 1, placanje, vkupno, false);
                        }

                        fiskalizacija.Fiskalizacija(3, "1", "0", "1", "", 0, 0, 0, placanje, vkupno, false);
                        fiskalizacija.Fiskalizacija(4, "1", "0", "1", "", 0, 0, 0, placanje, vkupno, false);
                        fiskalizacija.Fiskalizacija(5, "1", "0", "1", "", 0, 0, 0, placanje, vkupno, false);
                    }
                    
                    // The "Stornirana" status and dsEditPrint are set only when every device call
                    // completed; an exception skips them and shows its message.
                    StatusFiskalenNaFaktura("Stornirana", m_IzleznaFaktura.DocumentID);
                    this.m_grpButtonsIzleznaFaktura.Status = DocumentStatus.dsEditPrint;
                }
            }
            catch (Exception greska)
            {
                MessageBox.Show(greska.Message, Lang.GetString("messWarning"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void StatusFiskalenNaFaktura(string status, int fakturaID)
        {
            CFiskalenStatusNAFaktura fiststatus = new CFiskalenStatusNAFaktura();
            // The change is stamped with the local time at the moment of the call.
            fiststatus.ChangeFiscalStatusFaktura(System.DateTime.Now, fakturaID, status);
        }

        /// <summary>
        /// Checks on leaving the field whether the typed number already exists. A lookup failure
        /// and a duplicate both show a warning and put focus back; the text is not cleared.
        /// </summary>
        private void txtBrojFaktura_Leave(object sender, System.EventArgs e)
        {
            CCheckIzleznaFaktura cc = new CCheckIzleznaFaktura();
            CSuccesfullNajde isNajde = cc.FindIzleznaFaktura(txtBrojFaktura.Text);

            if (!isNajde.Successful)
            {
                MessageBox.Show(Lang.GetString("messDBaseProblem"), Lang.GetString("messWarning"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                txtBrojFaktura.Focus();
            }
            else
            {
                if (isNajde.Najde)
                {
                    MessageBox.Show(Lang.GetString("fakBrojPostoi"), Lang.GetString("messWarning"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    txtBrojFaktura.Focus();
                }
            }
        }

        private void txtNacinNaPlacanje_Leave(object sender, System.EventArgs e)
        {
            evveVio.Common.CVratiNacinNaPlacanje NP = new evveVio.Common.CVratiNacinNaPlacanje();
            // The code is padded with two spaces and cut to two characters, so "1" becomes "1 ",
            // an empty field becomes two spaces, and "ABC" becomes "AB".
            CSuccesfullNajde IsNajde = NP.FindPlacanje((txtNacinNaPlacanje.Text + "  ").Substring(0, 2));

            if (!IsNajde.Successful)
            {
                MessageBox.Show(Lang.GetString("messDBaseProblem"), Lang.GetString("messWarning"),
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtNacinNaPlacanje.Focus();
            }
            else
            {
                if (!IsNajde.Najde)
                {
                    MessageBox.Show(Lang.GetString("noNacinPlacanje"), Lang.GetString("messWarning"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
         
                    txtNacinNaPlacanje.Focus();
                }
                else
                {
                    // The label is filled only on a successful match; on a miss it keeps its
                    // previous text.
                    lblNacinNaPlacanjeIme.Text = IsNajde.Opis;
                }
            }
        }

        /// <summary>
        /// Copies the pallet, package, gross kg and net kg values sent by the export dialog into
        /// the panel fields.
        /// </summary>
        private void frmIzvozGeneral_onSendIzvozGeneral(object sender, SendIzvozGeneraliiEventArgs arg)
        {
            m_Paleti = arg.Paleti;
            m_Paketi = arg.Paketi;
            m_BrutoKG = arg.BrutoKG;
            m_NetoKG = arg.NetoKG;
        }
	}
} //end of root namespace
