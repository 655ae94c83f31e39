/*
 * Builds a row of eight command buttons for a document screen and reports what the user does to
 * its host through three events. The constructor reads the FISCAL and DOMASNA_VALUTA configuration
 * values once to decide whether the Fiskaliziraj and Storno buttons are shown at all. After that,
 * the host drives the row by assigning Status, and StatusConfig enables, disables, shows or hides
 * buttons and moves focus to match that state. Clicks raise btnFakturaEvent with a button name,
 * and Escape raises EscFromButton or EscFromButtonSaveGeneral. GotFocus and LostFocus handlers
 * swap each button between a dark and a light colour.
 */
namespace Accounting
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Data;
	using ObjectX.Services;
	using evveVio.Base;

	public class grpButtonsIzleznaFaktura : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Raised by the Click handler of every button except Nova, each time with
		/// btnAction.TempSaveAndChange, so subscribers can tell buttons apart only by the Name
		/// string in the arguments.
		/// </summary>
		public event ButtonsFakturaEventHandler btnFakturaEvent; //decleares an event
		/// <summary>
		/// Raised with null arguments when Escape is pressed on any button except SaveGeneral, and
		/// also when Nova is clicked.
		/// </summary>
		public event EscFromButtonsEventHandler EscFromButton;
		/// <summary>
		/// Raised only when Escape is pressed while the SaveGeneral button has focus.
		/// </summary>
		public event EscFromButtonSaveGeneralEventHandler EscFromButtonSaveGeneral;
		
		private System.Windows.Forms.Button m_btnGeneralii;
		private System.Windows.Forms.Button m_btnSnimi;
		private System.Windows.Forms.Button m_btnStavki;
		private System.Windows.Forms.Button m_btnFiskaliziraj;
		private System.Windows.Forms.Button m_btnPecati;

		/// <summary>
		/// Backing field for Status; StatusConfig reads it to choose which button layout to apply.
		/// </summary>
		private DocumentStatus m_Status;
		/// <summary>
		/// The designer hides this button and places it at (0,0), the same spot as Generalii;
		/// StatusConfig makes it visible only in dsEditGeneral.
		/// </summary>
		private System.Windows.Forms.Button m_btnSaveGeneral;
		/// <summary>
		/// Placed at (483,0), the same spot as Fiskaliziraj, so which of the two the user sees
		/// depends on the visibility settings in the constructor and StatusConfig.
		/// </summary>
		private System.Windows.Forms.Button m_btnStorno;
		private System.Windows.Forms.Button m_btnNova;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The light colour (230,230,210) is used for the control background and for any button
		/// that does not have focus.
		/// </summary>
		private int clrLgtR = 230;
		private int clrLgtG = 230;
		private int clrLgtB = 210;
		/// <summary>
		/// The dark colour (201,209,181) marks the button that currently has focus.
		/// </summary>
		private int clrDrkR = 201;
		private int clrDrkG = 209;
		private int clrDrkB = 181;
		/// <summary>
		/// Set to true only when DOMASNA_VALUTA matched the literal compared in the constructor and
		/// FISCAL was "D"; StatusConfig changes Fiskaliziraj visibility only when this flag and
		/// m_DomValuta are both true.
		/// </summary>
		private bool m_Fiskalizacija = false;
		private bool m_DomValuta = false;

		/// <summary>
		/// InitializeComponent must run first because it creates the buttons that the focus
		/// handlers and the configuration checks below use.
		/// </summary>
		public grpButtonsIzleznaFaktura()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// factory settings
			this.BackColor = Color.FromArgb(clrLgtR, clrLgtG, clrLgtB );
			
			//event handler
			m_btnGeneralii.GotFocus += new EventHandler(m_btnGeneralii_GotFocus);
			m_btnGeneralii.LostFocus += new EventHandler(m_btnGeneralii_LostFocus);
			m_btnStavki.GotFocus += new EventHandler(m_btnStavki_GotFocus);
			m_btnStavki.LostFocus += new EventHandler(m_btnStavki_LostFocus);
			m_btnSaveGeneral.GotFocus += new EventHandler(m_btnSaveGeneral_GotFocus);
			m_btnSaveGeneral.LostFocus += new EventHandler(m_btnSaveGeneral_LostFocus);
			m_btnFiskaliziraj.GotFocus += new EventHandler(m_btnFiskaliziraj_GotFocus);
			m_btnFiskaliziraj.LostFocus += new EventHandler(m_btnFiskaliziraj_LostFocus);
			m_btnPecati.GotFocus += new EventHandler(m_btnPecati_GotFocus);
			m_btnPecati.LostFocus += new EventHandler(m_btnPecati_LostFocus);
			m_btnSnimi.GotFocus += new EventHandler(m_btnSnimi_GotFocus);
			m_btnSnimi.LostFocus += new EventHandler(m_btnSnimi_LostFocus);
			m_btnStorno.GotFocus += new EventHandler(m_btnStorno_GotFocus);
			m_btnStorno.LostFocus += new EventHandler(m_btnStorno_LostFocus);
			m_btnNova.GotFocus += new EventHandler(m_btnNova_GotFocus);
			m_btnNova.LostFocus += new EventHandler(m_btnNova_LostFocus);

			// Looks up the configuration service through the shared service manager; if the
			// service is not registered, construction fails with an exception.
			evveVio.Base.IConfigFunction iConfigFunctions = (evveVio.Base.IConfigFunction)((ObjectX.Core.Services.ServiceManager)ObjectX.Services.oXServices.Services).GetService(typeof(evveVio.Base.IConfigFunction));
			if(iConfigFunctions == null)
				throw new Exception("iConfigFunctions");

			evveVio.Base.IConfigObject fiskal = null;
			fiskal = iConfigFunctions.GetConfig("FISCAL");
			
			evveVio.Base.IConfigObject domValuta = null;
			domValuta = iConfigFunctions.GetConfig("DOMASNA_VALUTA");
			// Traced cases: if domValuta is null, nothing changes and both buttons keep their
			// designer visibility (visible); if it matches, FISCAL "N" hides them and "D" shows
			// them; if it does not match, the else branch hides them.
			if(domValuta!=null)
				if(domValuta.Vrednost=="ДЕН")
				{
					m_DomValuta = true;
					// If FISCAL has a value other than "N" or "D", visibility and m_Fiskalizacija
					// stay as they were, while m_DomValuta is still true.
					if(fiskal.Vrednost=="N")
					{
						m_btnFiskaliziraj.Visible =false;
						m_btnStorno.Visible =false;
						m_Fiskalizacija = false;
					}
					else if(fiskal.Vrednost=="D")
					{
						m_btnFiskaliziraj.Visible =true;
						m_btnStorno.Visible =true;
						m_Fiskalizacija = true;
					}
				}
				else
				{
					m_btnFiskaliziraj.Visible =false;
					m_btnStorno.Visible =false;
					m_DomValuta = false;
				}

			//language settings
			LoadControlLanguage();

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Runs the focus-handler detachment only when disposing is true and the components
			// container exists; the base class still disposes the child controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();

					//detach event handler
					this.m_btnGeneralii.GotFocus -= new EventHandler(this.m_btnGeneralii_GotFocus);
					this.m_btnGeneralii.LostFocus -= new EventHandler(this.m_btnGeneralii_LostFocus);
					this.m_btnStavki.GotFocus -= new EventHandler(this.m_btnStavki_GotFocus);
					this.m_btnStavki.LostFocus -= new EventHandler(this.m_btnStavki_LostFocus);
					this.m_btnSaveGeneral.GotFocus -= new EventHandler(this.m_btnSaveGeneral_GotFocus);
					this.m_btnSaveGeneral.LostFocus -= new EventHandler(this.m_btnSaveGeneral_LostFocus);
					this.m_btnFiskaliziraj.GotFocus -= new EventHandler(this.m_btnFiskaliziraj_GotFocus);
					this.m_btnFiskaliziraj.LostFocus -= new EventHandler(this.m_btnFiskaliziraj_LostFocus);
					this.m_btnPecati.GotFocus -= new EventHandler(this.m_btnPecati_GotFocus);
					this.m_btnPecati.LostFocus -= new EventHandler(this.m_btnPecati_LostFocus);
					this.m_btnSnimi.GotFocus -= new EventHandler(this.m_btnSnimi_GotFocus);
					this.m_btnSnimi.LostFocus -= new EventHandler(this.m_btnSnimi_LostFocus);
					this.m_btnStorno.GotFocus -= new EventHandler(this.m_btnStorno_GotFocus);
					this.m_btnStorno.LostFocus -= new EventHandler(this.m_btnStorno_LostFocus);
					this.m_btnNova.GotFocus -= new EventHandler(this.m_btnNova_GotFocus);
					this.m_btnNova.LostFocus -= new EventHandler(this.m_btnNova_LostFocus);
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_btnGeneralii = new System.Windows.Forms.Button();
			this.m_btnSnimi = new System.Windows.Forms.Button();
			this.m_btnStavki = new System.Windows.Forms.Button();
			this.m_btnFiskaliziraj = new System.Windows.Forms.Button();
			this.m_btnPecati = new System.Windows.Forms.Button();
			this.m_btnSaveGeneral = new System.Windows.Forms.Button();
			this.m_btnStorno = new System.Windows.Forms.Button();
			this.m_btnNova = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_btnGeneralii
			// 
			this.m_btnGeneralii.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_btnGeneralii.Location = new System.Drawing.Point(0, 0);
			this.m_btnGeneralii.Name = "m_btnGeneralii";
			this.m_btnGeneralii.Size = new System.Drawing.Size(80, 24);
			this.m_btnGeneralii.TabIndex = 10;
			this.m_btnGeneralii.Text = "Генералии";
			this.m_btnGeneralii.Click += new System.EventHandler(this.m_btnGeneralii_Click);
			this.m_btnGeneralii.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_btnGeneralii_KeyPress);
			// 
			// m_btnSnimi
			// 
			this.m_btnSnimi.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_btnSnimi.Location = new System.Drawing.Point(176, 0);
			this.m_btnSnimi.Name = "m_btnSnimi";
			this.m_btnSnimi.Size = new System.Drawing.Size(80, 24);
			this.m_btnSnimi.TabIndex = 12;
			this.m_btnSnimi.Text = "Сними";
			this.m_btnSnimi.Click += new System.EventHandler(this.m_btnSnimi_Click);
			this.m_btnSnimi.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_btnSnimi_KeyPress);
			// 
			// m_btnStavki
			// 
			this.m_btnStavki.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_btnStavki.Location = new System.Drawing.Point(88, 0);
			this.m_btnStavki.Name = "m_btnStavki";
			this.m_btnStavki.Size = new System.Drawing.Size(80, 24);
			this.m_btnStavki.TabIndex = 11;
			this.m_btnStavki.Text = "Ставки";
			this.m_btnStavki.Click += new System.EventHandler(this.m_btnStavki_Click);
			this.m_btnStavki.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_btnStavki_KeyPress);
			// 
			// m_btnFiskaliziraj
			// 
			this.m_btnFiskaliziraj.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_btnFiskaliziraj.Location = new System.Drawing.Point(483, 0);
			this.m_btnFiskaliziraj.Name = "m_btnFiskaliziraj";
			this.m_btnFiskaliziraj.Size = new System.Drawing.Size(80, 24);
			this.m_btnFiskaliziraj.TabIndex = 15;
			this.m_btnFiskaliziraj.Text = "Фискал.";
			this.m_btnFiskaliziraj.Click += new System.EventHandler(this.m_btnFiskaliziraj_Click);
			this.m_btnFiskaliziraj.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_btnFiskaliziraj_KeyPress);
			// 
			// m_btnPecati
			// 
			this.m_btnPecati.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_btnPecati.Location = new System.Drawing.Point(264, 0);
			this.m_btnPecati.Name = "m_btnPecati";
			this.m_btnPecati.Size = new System.Drawing.Size(80, 24);
			this.m_btnPecati.TabIndex = 13;
			this.m_btnPecati.Text = "Печати";
			this.m_btnPecati.Click += new System.EventHandler(this.m_btnPecati_Click);
			this.m_btnPecati.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_btnPecati_KeyPress);
			// 
			// m_btnSaveGeneral
			// 
			this.m_btnSaveGeneral.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_btnSaveGeneral.Location = new System.Drawing.Point(0, 0);
			this.m_btnSaveGeneral.Name = "m_btnSaveGeneral";
			this.m_btnSaveGeneral.Size = new System.Drawing.Size(80, 24);
			this.m_btnSaveGeneral.TabIndex = 17;
			this.m_btnSaveGeneral.Text = "Сними";
			this.m_btnSaveGeneral.Visible = false;
			this.m_btnSaveGeneral.Click += new System.EventHandler(this.m_btnSaveGeneral_Click);
			this.m_btnSaveGeneral.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_btnSaveGeneral_KeyPress);
			// 
			// m_btnStorno
			// 
			this.m_btnStorno.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_btnStorno.Location = new System.Drawing.Point(483, 0);
			this.m_btnStorno.Name = "m_btnStorno";
			this.m_btnStorno.Size = new System.Drawing.Size(80, 24);
			this.m_btnStorno.TabIndex = 16;
			this.m_btnStorno.Text = "Сторно";
			this.m_btnStorno.Click += new System.EventHandler(this.m_btnStorno_Click);
			this.m_btnStorno.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_btnStorno_KeyPress);
			// 
			// m_btnNova
			// 
			this.m_btnNova.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_btnNova.Location = new System.Drawing.Point(350, 0);
			this.m_btnNova.Name = "m_btnNova";
			this.m_btnNova.Size = new System.Drawing.Size(80, 24);
			this.m_btnNova.TabIndex = 14;
			this.m_btnNova.Text = "Нова";
			this.m_btnNova.Click += new System.EventHandler(this.m_btnNova_Click);
			this.m_btnNova.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_btnNova_KeyPress);
			// 
			// grpButtonsIzleznaFaktura
			// 
			this.Controls.Add(this.m_btnNova);
			this.Controls.Add(this.m_btnFiskaliziraj);
			this.Controls.Add(this.m_btnStorno);
			this.Controls.Add(this.m_btnSaveGeneral);
			this.Controls.Add(this.m_btnPecati);
			this.Controls.Add(this.m_btnSnimi);
			this.Controls.Add(this.m_btnStavki);
			this.Controls.Add(this.m_btnGeneralii);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Name = "grpButtonsIzleznaFaktura";
			this.Size = new System.Drawing.Size(563, 24);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Assigning a value re-applies the button layout, even if the value is the same as before;
		/// the dsEditGeneralOpen layout relies on this because it toggles each time it is applied.
		/// </summary>
		public DocumentStatus Status
		{
			set
			{
				// The field must be stored before StatusConfig runs, because StatusConfig reads
				// m_Status rather than taking a parameter.
				this.m_Status = value;
				this.StatusConfig();
			}
			get
			{
				return m_Status;
			}
		}

		/// <summary>
		/// SaveGeneral and Snimi read the same key, so both always show the same caption.
		/// </summary>
		private void LoadControlLanguage()
		{
			this.m_btnGeneralii.Text  = ObjectX.IServices.MultiLang.Lang.GetString("btnGeneralii");
			this.m_btnSaveGeneral.Text  = ObjectX.IServices.MultiLang.Lang.GetString("btnSnimi");
			this.m_btnStavki.Text = ObjectX.IServices.MultiLang.Lang.GetString("Stavki");
			this.m_btnSnimi.Text = ObjectX.IServices.MultiLang.Lang.GetString("btnSnimi");
			this.m_btnPecati.Text  = ObjectX.IServices.MultiLang.Lang.GetString("btnPecati");
			// Only the first six characters of the localized text are kept, so the caption fits
			// the 80-pixel button.
			this.m_btnFiskaliziraj.Text  = ObjectX.IServices.MultiLang.Lang.GetString("Fiscalizacija").Substring(0,6);
			this.m_btnStorno.Text  = ObjectX.IServices.MultiLang.Lang.GetString("btnStorno");
			this.m_btnNova.Text  = ObjectX.IServices.MultiLang.Lang.GetString("nova");
		}

		/// <summary>
		/// Uses independent if blocks, one per DocumentStatus value. Because m_Status holds a
		/// single value, at most one block runs; any other value leaves the buttons untouched. Each
		/// block sets Enabled or Visible on the buttons it handles, resets the background to the
		/// light colour, and in most cases focuses the button the user is expected to press next.
		/// </summary>
		private void StatusConfig()
		{
			// default
			if(m_Status == DocumentStatus.dsDefault)
			{
				this.m_btnGeneralii.Enabled = false;
				this.m_btnSaveGeneral.Visible = false;
				this.m_btnStavki.Enabled = false;
				this.m_btnSnimi.Enabled = false;
				this.m_btnPecati.Enabled = false;
				// Re-shows Fiskaliziraj only if the configuration allows fiscal printing, which
				// undoes the hiding done by the dsFiskaliziraj block.
				if(m_DomValuta)
					if(m_Fiskalizacija)
						this.m_btnFiskaliziraj.Visible = true;
				this.m_btnFiskaliziraj.Enabled = false;
				this.m_btnStorno.Enabled = false;
				this.m_btnNova.Enabled = false;
				this.BackColor =  Color.FromArgb(clrLgtR, clrLgtG, clrLgtB );
				
			}
			// Nov
			if(m_Status == DocumentStatus.dsNov)
			{
				this.m_btnGeneralii.Enabled = true;
				this.m_btnSaveGeneral.Visible = false;
				this.m_btnStavki.Enabled = false;
				this.m_btnSnimi.Enabled = false;
				this.m_btnPecati.Enabled = false;
				if(m_DomValuta)
					if(m_Fiskalizacija)
						this.m_btnFiskaliziraj.Visible = true;
				this.m_btnFiskaliziraj.Enabled = false;
				this.m_btnStorno.Enabled = false;
				this.m_btnNova.Enabled = false;
				this.BackColor =  Color.FromArgb(clrLgtR, clrLgtG, clrLgtB );
				m_btnGeneralii.Focus();
			}
			// NovOpen
			if(m_Status == DocumentStatus.dsNovOpen)
			{
				// This block does not touch Fiskaliziraj visibility, so it stays as the previous
				// state left it.
				this.m_btnGeneralii.Enabled = true;
				this.m_btnSaveGeneral.Visible = false;
				this.m_btnStavki.Enabled = true;
				this.m_btnSnimi.Enabled = true;
				this.m_btnPecati.Enabled = true;
				this.m_btnFiskaliziraj.Enabled = false;
				this.m_btnStorno.Enabled = false;
				this.m_btnNova.Enabled = true;
				this.BackColor =  Color.FromArgb(clrLgtR, clrLgtG, clrLgtB );
				m_btnGeneralii.Focus();
			}
			// EditGeneral
			if(m_Status == DocumentStatus.dsEditGeneral)
			{
				this.m_btnGeneralii.Enabled = false;
				this.m_btnSaveGeneral.Visible = true;
				this.m_btnStavki.Enabled = false;
				this.m_btnSnimi.Enabled = false;
				this.m_btnPecati.Enabled = false;
				this.m_btnFiskaliziraj.Enabled = false;
				this.m_btnStorno.Enabled = false;
				this.m_btnNova.Enabled = false;
				this.BackColor =  Color.FromArgb(clrLgtR, clrLgtG, clrLgtB );
			}
			// EditGeneralOpen
			if(m_Status == DocumentStatus.dsEditGeneralOpen)
			{
				// Applying this state toggles it. If Generalii is enabled, for example after
				// dsNov, every button is disabled. If the state is then assigned again, Generalii,
				// Stavki, Snimi, Pecati and Nova are re-enabled and focus moves to Snimi.
				this.m_btnSaveGeneral.Visible = false;
				if(m_btnGeneralii.Enabled)
				{
					this.m_btnGeneralii.Enabled = false;
					this.m_btnStavki.Enabled = false;
					this.m_btnSnimi.Enabled = false;
					this.m_btnPecati.Enabled = false;
					this.m_btnFiskaliziraj.Enabled = false;
					this.m_btnStorno.Enabled = false;
					this.m_btnNova.Enabled = false;
					this.BackColor =  Color.FromArgb(clrLgtR, clrLgtG, clrLgtB );
				}
				else
				{
					this.m_btnGeneralii.Enabled = true;
					this.m_btnStavki.Enabled = true;
					this.m_btnSnimi.Enabled = true;
					this.m_btnPecati.Enabled = true;
					this.m_btnFiskaliziraj.Enabled = false;
					this.m_btnStorno.Enabled = false;
					this.m_btnNova.Enabled = true;
					this.BackColor =  Color.FromArgb(clrLgtR, clrLgtG, clrLgtB );
					m_btnSnimi.Focus();
				}
			}
			// EditPrint
			if(m_Status == DocumentStatus.dsEditPrint)
			{
				// Storno is not set here, so it keeps whatever Enabled value the previous state
				// gave it.
				this.m_btnGeneralii.Enabled = false;
				this.m_btnSaveGeneral.Visible = false;
				this.m_btnStavki.Enabled = false;
				this.m_btnSnimi.Enabled = false;
				this.m_btnPecati.Enabled = true;
				this.m_btnFiskaliziraj.Enabled = false;
				this.m_btnNova.Enabled = false;
				this.BackColor =  Color.FromArgb(clrLgtR, clrLgtG, clrLgtB );
				m_btnPecati.Focus();
			}
			// Fiskaliziraj
			if(m_Status == DocumentStatus.dsFiskaliziraj)
			{
				// With both configuration flags set, Fiskaliziraj is hidden and Storno is enabled,
				// so Storno becomes the button visible at the shared position (483,0).
				this.m_btnGeneralii.Enabled = false;
				this.m_btnSaveGeneral.Visible = false;
				this.m_btnStavki.Enabled = false;
				this.m_btnSnimi.Enabled = false;
				this.m_btnPecati.Enabled = true;
				if(m_DomValuta)
					if(m_Fiskalizacija)
						this.m_btnFiskaliziraj.Visible = false;
				this.m_btnStorno.Enabled = true;
				this.m_btnNova.Enabled = true;
				this.BackColor =  Color.FromArgb(clrLgtR, clrLgtG, clrLgtB );
				m_btnPecati.Focus();
			}
			// Snimi i Fiskaliziraj
			if(m_Status == DocumentStatus.dsTempSaveAndFiscal)
			{
				// Enables every button except Storno and re-shows Fiskaliziraj when the
				// configuration allows it.
				this.m_btnGeneralii.Enabled = true;
				this.m_btnSaveGeneral.Visible = false;
				this.m_btnStavki.Enabled = true;
				this.m_btnSnimi.Enabled = true;
				this.m_btnPecati.Enabled = true;
				if(m_DomValuta)
					if(m_Fiskalizacija)
						this.m_btnFiskaliziraj.Visible = true;
				this.m_btnFiskaliziraj.Enabled = true;
				this.m_btnStorno.Enabled = false;
				this.m_btnNova.Enabled = true;
				this.m_btnPecati.Focus();
				this.BackColor =  Color.FromArgb(clrLgtR, clrLgtG, clrLgtB );
			}
			// FinalSave
			if(m_Status == DocumentStatus.dsFinalSave)
			{
				// Enables all eight buttons; visibility set by earlier states and by the
				// constructor is left unchanged.
				this.m_btnGeneralii.Enabled = true;
				this.m_btnSaveGeneral.Visible = false;
				this.m_btnStavki.Enabled = true;
				this.m_btnSnimi.Enabled = true;
				this.m_btnPecati.Enabled = true;
				this.m_btnFiskaliziraj.Enabled = true;
				this.m_btnStorno.Enabled = true;
				this.m_btnNova.Enabled = true;
				this.BackColor =  Color.FromArgb(clrLgtR, clrLgtG, clrLgtB );
				m_btnPecati.Focus();
			}

		}


		private void m_btnGeneralii_Click(object sender, System.EventArgs e)
		{
			// Sends the name "Generalii"; a subscriber must be attached before the first click
			// because the event is invoked directly.
			this.btnFakturaEvent(this, new ButtonsFakturaEventArgs("Generalii", btnAction.TempSaveAndChange));
		}

		private void m_btnGeneralii_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Keys.Escape cast to char gives 27, which is the KeyChar that KeyPress reports for
			// the Escape key.
			if(e.KeyChar == (char)System.Windows.Forms.Keys.Escape)
				this.EscFromButton(this, null);
		}

		private void m_btnGeneralii_LostFocus(object sender, System.EventArgs e)
		{
			m_btnGeneralii.BackColor =  Color.FromArgb(clrLgtR, clrLgtG, clrLgtB );
		}

		private void m_btnGeneralii_GotFocus(object sender, System.EventArgs e)
		{
			// Focus handlers for every button follow this pattern: dark on GotFocus, light on
			// LostFocus, so only the focused button stands out.
			m_btnGeneralii.BackColor =  Color.FromArgb(clrDrkR, clrDrkG, clrDrkB );
		}

		private void m_btnStavki_Click(object sender, System.EventArgs e)
		{
			this.btnFakturaEvent(this, new ButtonsFakturaEventArgs("Stavki", btnAction.TempSaveAndChange));
		}

		private void m_btnStavki_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == (char)System.Windows.Forms.Keys.Escape)
				this.EscFromButton(this, null);
		}

		private void m_btnStavki_LostFocus(object sender, System.EventArgs e)
		{
			m_btnStavki.BackColor =  Color.FromArgb(clrLgtR, clrLgtG, clrLgtB );
		}

		private void m_btnStavki_GotFocus(object sender, System.EventArgs e)
		{
			m_btnStavki.BackColor =  Color.FromArgb(clrDrkR, clrDrkG, clrDrkB );
		}

		private void m_btnSnimi_Click(object sender, System.EventArgs e)
		{
			this.btnFakturaEvent(this, new ButtonsFakturaEventArgs("Snimi", btnAction.TempSaveAndChange));
		}

		private void m_btnSnimi_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == (char)System.Windows.Forms.Keys.Escape)
				this.EscFromButton(this, null);
		}

		private void m_btnSnimi_LostFocus(object sender, System.EventArgs e)
		{
			m_btnSnimi.BackColor =  Color.FromArgb(clrLgtR, clrLgtG, clrLgtB );
		}

		private void m_btnSnimi_GotFocus(object sender, System.EventArgs e)
		{
			m_btnSnimi.BackColor =  Color.FromArgb(clrDrkR, clrDrkG, clrDrkB );
		}

		private void m_btnPecati_Click(object sender, System.EventArgs e)
		{
			this.btnFakturaEvent(this, new ButtonsFakturaEventArgs("Pecati", btnAction.TempSaveAndChange));
		}

		private void m_btnPecati_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == (char)System.Windows.Forms.Keys.Escape)
				this.EscFromButton(this, null);
		}

		private void m_btnPecati_LostFocus(object sender, System.EventArgs e)
		{
			m_btnPecati.BackColor =  Color.FromArgb(clrLgtR, clrLgtG, clrLgtB );
		}

		private void m_btnPecati_GotFocus(object sender, System.EventArgs e)
		{
			m_btnPecati.BackColor =  Color.FromArgb(clrDrkR, clrDrkG, clrDrkB );
		}

		private void m_btnFiskaliziraj_Click(object sender, System.EventArgs e)
		{
			// Sends "Fiskaliziraj" with the same TempSaveAndChange action as every other button.
			this.btnFakturaEvent(this, new ButtonsFakturaEventArgs("Fiskaliziraj", btnAction.TempSaveAndChange));
		}

		private void m_btnFiskaliziraj_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == (char)System.Windows.Forms.Keys.Escape)
				this.EscFromButton(this, null);
		}

		private void m_btnFiskaliziraj_LostFocus(object sender, System.EventArgs e)
		{
			m_btnFiskaliziraj.BackColor =  Color.FromArgb(clrLgtR, clrLgtG, clrLgtB );
		}

		private void m_btnFiskaliziraj_GotFocus(object sender, System.EventArgs e)
		{
			m_btnFiskaliziraj.BackColor =  Color.FromArgb(clrDrkR, clrDrkG, clrDrkB );
		}

		private void m_btnSaveGeneral_Click(object sender, System.EventArgs e)
		{
			// Sends "SaveGeneral", a name distinct from the "Snimi" sent by m_btnSnimi even though
			// both buttons share a caption.
			this.btnFakturaEvent(this, new ButtonsFakturaEventArgs("SaveGeneral", btnAction.TempSaveAndChange));
		}

		private void m_btnSaveGeneral_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Unlike the other buttons, Escape here raises EscFromButtonSaveGeneral, letting the
			// host leave general-data editing separately from the rest of the row.
			if(e.KeyChar == (char)System.Windows.Forms.Keys.Escape)
				this.EscFromButtonSaveGeneral(this, null);
		}

		private void m_btnSaveGeneral_LostFocus(object sender, System.EventArgs e)
		{
			m_btnSaveGeneral.BackColor =  Color.FromArgb(clrLgtR, clrLgtG, clrLgtB );
		}

		private void m_btnSaveGeneral_GotFocus(object sender, System.EventArgs e)
		{
			m_btnSaveGeneral.BackColor = Color.FromArgb(clrDrkR, clrDrkG, clrDrkB );
		}


		private void m_btnStorno_Click(object sender, System.EventArgs e)
		{
			// The name sent is "Storniraj", not the button's field suffix, so subscribers must
			// compare against this exact string.
			this.btnFakturaEvent(this, new ButtonsFakturaEventArgs("Storniraj", btnAction.TempSaveAndChange));
		}

		private void m_btnStorno_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == (char)System.Windows.Forms.Keys.Escape)
				this.EscFromButton(this, null);
		}

		private void m_btnStorno_LostFocus(object sender, System.EventArgs e)
		{
			m_btnStorno.BackColor =  Color.FromArgb(clrLgtR, clrLgtG, clrLgtB );
		}

		private void m_btnStorno_GotFocus(object sender, System.EventArgs e)
		{
			m_btnStorno.BackColor =  Color.FromArgb(clrDrkR, clrDrkG, clrDrkB );
		}

		private void m_btnNova_Click(object sender, System.EventArgs e)
		{
			// Nova does not raise btnFakturaEvent; the host receives the same EscFromButton signal
			// that Escape produces.
			this.EscFromButton(this, null);
		}

		private void m_btnNova_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == (char)System.Windows.Forms.Keys.Escape)
				this.EscFromButton(this, null);
		}

		private void m_btnNova_LostFocus(object sender, System.EventArgs e)
		{
			m_btnNova.BackColor =  Color.FromArgb(clrLgtR, clrLgtG, clrLgtB );
		}

		private void m_btnNova_GotFocus(object sender, System.EventArgs e)
		{
			m_btnNova.BackColor =  Color.FromArgb(clrDrkR, clrDrkG, clrDrkB );
		}



	}

	/// <summary>
	/// Every raise in this control passes null for the arguments, so handlers must not read e.
	/// </summary>
	public delegate void EscFromButtonsEventHandler(object sender, EscFromButtonsEventArgs e);
	public class EscFromButtonsEventArgs : System.EventArgs 
	{
		public EscFromButtonsEventArgs()
		{

		}

	}

	/// <summary>
	/// Raised only from the SaveGeneral button's Escape key, always with null arguments.
	/// </summary>
	public delegate void EscFromButtonSaveGeneralEventHandler(object sender, EscFromButtonSaveGeneralEventArgs e);
	public class EscFromButtonSaveGeneralEventArgs : System.EventArgs 
	{
		public EscFromButtonSaveGeneralEventArgs()
		{

		}

	}

	public delegate void ButtonsFakturaEventHandler(object sender, ButtonsFakturaEventArgs e);
	/// <summary>
	/// Immutable carrier for a click: Name identifies the button and Action carries the requested
	/// btnAction; both are fixed in the constructor and exposed through read-only properties.
	/// </summary>
	public class ButtonsFakturaEventArgs : System.EventArgs 
	{
		private string name;
		private btnAction action;

		public string Name
		{
			get { return name; }
		}

		public btnAction Action
		{
			get { return action; }
		}

		public ButtonsFakturaEventArgs(string _name, btnAction _action)
		{
			name = _name;
			action = _action;
		}
	}

}
