/*
 * Shows the evaluation-version dialog: on Load it sets every caption from _language, and its four
 * buttons either end the application, close only this dialog, open the product's buy link, or
 * attempt registration through the license library. The caller must assign _language before the
 * dialog loads and pd before Buy Now is clicked, since both are read straight from these
 * properties. _licenseLib is optional; without it Activate does nothing.
 */
namespace CALVIFEN
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using vsoftware_comman_api;
    using System.Diagnostics;

    public partial class EvaluationsDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// The designer's Dispose(bool) disposes this container only when it is not null.
        /// </summary>
        private IContainer components;
        private Label ChoiseProduct;
        private Button EvaNext;
        private Button EvaBuyNow;
        private Button EvaClose;
        private Panel panel1;
        private Label EvaWebSite;
        private Label EvaSale;
        private Label EvaSupport;
        private Button EvaActivate;
        private PictureBox pictureBox1;
        private Label label1;
        private Panel panel2;
        private Panel panel3;
        public Lisense lc { get; set; }
        /// <summary>
        /// Read by EvaBuyNow_Click through pd.pd_buyurl; it has to be set before that click,
        /// because the handler does not check it for null and has no try block.
        /// </summary>
        public Product pd { get; set; }
        /// <summary>
        /// May be null; EvaActivate_Click then ignores the click.
        /// </summary>
        public LicenseLib _licenseLib { get; set; }
        /// <summary>
        /// Matched exactly and case-sensitively against "nl", "es", "fr", "it" and "ja"; any other
        /// value, null included, selects the English texts.
        /// </summary>
        public string _language { get; set; }
        public EvaluationsDlg()
        {
            // Creates the controls and hooks up the Click and Load handlers, so it has to run
            // before anything touches the controls.
            this.InitializeComponent();

        }

        private void EvaClose_Click(object sender, EventArgs e)
        {
            // Application.Exit ends the application's message loops, so this button stops the
            // whole program rather than just closing the dialog.
            System.Windows.Forms.Application.Exit();
        }

        private void EvaNext_Click(object sender, EventArgs e)
        {
            // Closes only this dialog, so control returns to the code that showed it.
            base.Close();
        }

        private void EvaBuyNow_Click(object sender, EventArgs e)
        {
            // An empty pd_buyurl skips the launch; any other value is passed unchanged to
            // Process.Start.
            if (this.pd.pd_buyurl != "")
            {
                Process.Start(this.pd.pd_buyurl);
            }
        }



        private void EvaluationsDlg_Load(object sender, EventArgs e)
        {
            
            // Any exception here is swallowed, so captions assigned before the failure keep their
            // new text and the rest keep the designer text.
            try
            {
               
                if (this._language == "nl")
                {
                    this.Text = "Evaluaties versie";
                    this.label1.Text = "Bedankt voor het kiezen";
                    this.EvaWebSite.Text = "Website: http://www.mailtools.example";
                    this.EvaSale.Text = "Verkoopondersteuning: sales@mailtools.example";
                    this.EvaSupport.Text = "Technische ondersteuning: support@mailtools.example";
                    this.EvaNext.Text = "Doorgaan";
                    this.EvaBuyNow.Text = "Koop nu";
                    this.EvaActivate.Text = "Activeer nu";
                    this.EvaClose.Text = "Dichtbij";
                    this.ChoiseProduct.Text = "RALMETEC OST naar PST Converter Tool";
                }
                else if (this._language == "es")
                {
                    this.Text = "Versión de evaluaciones";
                    this.label1.Text = "Gracias por elegir";
                    this.EvaWebSite.Text = "Sitio web: http://www.mailtools.example";
                    this.EvaSale.Text = "Soporte de ventas: sales@mailtools.example";
                    this.EvaSupport.Text = "Soporte técnico: support@mailtools.example";
                    this.EvaNext.Text = "Continuar";
                    this.EvaBuyNow.Text = "Comprar ahora";
                    this.EvaActivate.Text = "Activar ahora";
                    this.EvaClose.Text = "Cerca";
                    this.ChoiseProduct.Text = "Herramienta de conversión de RALMETEC OST a PST";
                }
                else if (this._language == "fr")
                {
                    this.Text = "Version d'évaluation";
                    this.label1.Text = "Merci d'avoir choisi";
                    this.EvaWebSite.Text = "Site Web : http://www.mailtools.example";
                    this.EvaSale.Text = "Support commercial : sales@mailtools.example";
                    this.EvaSupport.Text = "Support technique : support@mailtools.example";
                    this.EvaNext.Text = "Continuer";
                    this.EvaBuyNow.Text = "Acheter maintenant";
                    this.EvaActivate.Text = "Activer maintenant";
                    this.EvaClose.Text = "Fermer";
                    this.ChoiseProduct.Text = "Outil de conversion RALMETEC OST en PST";
                }
                else if (this._language == "it")
                {
                    this.Text = "Versione di valutazione";
                    this.label1.Text = "Grazie per aver scelto";
                    this.EvaWebSite.Text = "Sito web: http://www.mailtools.example";
                    this.EvaSale.Text = "Supporto alle vendite:  sales@mailtools.example";
                    this.EvaSupport.Text = "Supporto tecnico: support@mailtools.example";
                    this.EvaNext.Text = "Continua";
                    this.EvaBuyNow.Text = "Acquista ora";
                    this.EvaActivate.Text = "Attivare ora";
                    this.EvaClose.Text = "Vicino";
                    this.ChoiseProduct.Text = "Strumento di conversione da OST a PST di RALMETEC";
                }
                else if (this._language == "ja")
                {
                    this.Text = "評価版";
                    this.label1.Text = "選んでいただきありがとうございます";
                    this.EvaWebSite.Text = "ウェブサイト : http://www.mailtools.example";
                    this.EvaSale.Text = "販売サポート : sales@mailtools.example";
                    this.EvaSupport.Text = "テクニカルサポート : support@mailtools.example";
                    this.EvaNext.Text = "続く";
                    this.EvaBuyNow.Text = "今すぐ購入";
                    this.EvaActivate.Text = "今すぐアクティベートする";
                    this.EvaClose.Text = "近い";
                    this.ChoiseProduct.Text = "RALMETEC OST から PST へのコンバーター ツール";
                }
                else
                {
                    // These match the designer defaults except ChoiseProduct, which the designer
                    // leaves as a row of dashes, so this branch is what supplies the product name
                    // in English.
                    this.Text = "Evaluations Version";
                    this.label1.Text = "Thanks For Choosing";
                    this.EvaWebSite.Text = "Website : http://www.mailtools.example";
                    this.EvaSale.Text = "Sales Support : sales@mailtools.example";
                    this.EvaSupport.Text = "Technical Support : support@mailtools.example";
                    this.EvaNext.Text = "Continue";
                    this.EvaBuyNow.Text = "Buy Now";
                    this.EvaActivate.Text = "Activate Now";
                    this.EvaClose.Text = "Close";
                    this.ChoiseProduct.Text = "RALMETEC OST to PST Converter Tool";
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Looks up getdata in rm and returns its string; "NA" is returned only when GetString
        /// throws, while a missing key makes GetString return null, which is passed straight
        /// through.
        /// </summary>
        private string GetRecourceValue(System.Resources.ResourceManager rm,string getdata)
        {
            string getstring = "NA";
            try
            {
               getstring= rm.GetString(getdata);
        
                    }
            catch
            {

            }
            return getstring;
        }

        private void EvaActivate_Click(object sender, EventArgs e)
        {
            try
            {
                // With no license library assigned, the click does nothing and the dialog stays
                // open.
                if (_licenseLib != null)
                {
                    // software_status is read only after RegisterSoftware returns, so the dialog
                    // closes only when that call leaves the status set to true.
                    _licenseLib.RegisterSoftware();
                    // When the status is false the dialog stays open, so the user can still
                    // continue, buy or close; an exception from either call is swallowed with the
                    // same result.
                    if (_licenseLib.software_status)
                    {
                        this.Close();
                    }
                }
            }
            catch
            {

            }
        }
    }
}
