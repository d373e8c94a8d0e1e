/*
 * Runs the wizard page where the company name, website and logo file are entered. The name and
 * website text boxes are bound to the shared Company object, and the logo editor is bound to the
 * Configuration's logo file name when one loads. BindUI starts edits on both objects before
 * binding, and UnbindUI unbinds before applying those edits. Changes to the logo editor's folder
 * or file name restart a short timer. When it fires, the logo is read off the UI thread and
 * previewed in the picture box.
 */
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Poco;
using Dravidor.Windows;
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI.Welcome
{
    public partial class Page2Company : PageBase
    {
        /// <summary>
        /// Debounce timer shared by both logo-name change handlers, so a burst of edits triggers
        /// only one image load.
        /// </summary>
        private System.Windows.Forms.Timer m_timerCompanyLogoFileNameChanged = new System.Windows.Forms.Timer();

        public Page2Company()
        {
            InitializeComponent();

            SetUpBindings();

            Prompt = StringsCtw.EnterCompanyNameWebsiteAndLogo;

            // Restricts the file picker to the listed image extensions; other files can only be
            // reached by typing a path.
            ctlCompanyLogoFileName.SetFilters("Image files|*.bmp;*.dib;*.msp;*.tif;*.tiff;*.jpg;*.jpeg;*.png;*.mac;*.pct");

            // Both the relative folder and the file name affect the resolved logo path, so either
            // change schedules a reload.
            ctlCompanyLogoFileName.txtRelativeFolder.TextChanged += OnCompanyLogoFileNameChanged;
            ctlCompanyLogoFileName.ctlFileName.linkValue.TextChanged += OnCompanyLogoFileNameChanged;
        }

        public override string HelpKeyword => "company-company";

        private void SetUpBindings()
        {
            txtName.Bind(bindObject, Company.NameProperty);
            txtWebsite.Bind(bindObject, Company.WebsiteProperty);
            
            bindObject.CurrentItemChanged += OnCurrentItemChanged;
        }

        public override async void BindUI()
        {
            base.BindUI();

            // Edit company object - must do before binding it

            Company.BeginEdit();

            bindObject.DataSource = Company;

            // Configuration may fail to load; in that case the logo editor stays unbound and only
            // the company fields are editable.
            Configuration configuration = await FormWelcomeWizard.TryLoadConfigurationAsync();

            if (configuration is object)
            {
                configuration.BeginEdit();

                ctlCompanyLogoFileName.BindUI(configuration.CompanyLogoFileName);
            }
        }

        public override void UnbindUI()
        {
            bindObject.Unbind(true);

            Company.ApplyEdit();

            Configuration configuration = FormWelcomeWizard.Configuration;

            if (configuration is object)
            {
                ctlCompanyLogoFileName.bindObject.Unbind(true);

                configuration.ApplyEdit();
            }

            base.UnbindUI();
        }

        private void OnCompanyLogoFileNameChanged(object sender, EventArgs e)
        {
            // Since updates to value are delayed, so is image load

            m_timerCompanyLogoFileNameChanged.Stop();

            m_timerCompanyLogoFileNameChanged.Tick -= OnDelayedCompanyLogoFileNameChanged;
            m_timerCompanyLogoFileNameChanged.Tick += OnDelayedCompanyLogoFileNameChanged;
            // Each change restarts a 475 ms wait, so keystrokes 100 ms apart cause a single load
            // 475 ms after the last one.
            m_timerCompanyLogoFileNameChanged.Interval = 475;
            m_timerCompanyLogoFileNameChanged.Start();
        }

        private async void OnDelayedCompanyLogoFileNameChanged(object sender, EventArgs e)
        {
            m_timerCompanyLogoFileNameChanged.Stop();

            Configuration configuration = FormWelcomeWizard.Configuration;

            if (configuration is null)
                return;

            // Clears the old preview and shows a spinner while the new file is read.
            pictureBox.Image = null;

            ProgressSpinner.AddNewToControl(pictureBox, 23);

            try
            {
                string path = configuration.CompanyLogoFilePath;
                Image image = null;

                // Reading and decoding run on the thread pool so the UI stays responsive; any
                // failure leaves image null and the box empty.
                await Task.Run(() =>
                {
                    try
                    {
                        if (File.Exists(path))
                        {
                            Byte[] bytes = File.ReadAllBytes(path);

                            using (MemoryStream memoryStream = new MemoryStream(bytes))
                            using (Image loadedImage = Image.FromStream(memoryStream))
                            {
                                // Copying into a new Bitmap lets the stream and the decoded image
                                // be disposed, since an image from Image.FromStream needs its
                                // stream kept open.
                                image = new Bitmap(loadedImage);
                            }
                        }
                    }
                    catch
                    {

                    }
                });

                pictureBox.Image = image;

                // For example, a 1000x300 logo in a 676x109 box is zoomed to fit, while a 200x80
                // logo is centred at full size.
                if (image is object)
                {
                    // Image could be small or huge. If image is wider or taller than
                    // pictureBox, set PictureBoxSizeMode to Zoom, otherwise set it
                    // to CenterImage

                    if (image.Width > pictureBox.Width || image.Height > pictureBox.Height)
                        pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                    else
                        pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
                }

                ProgressSpinner.RemoveAllFromControl(pictureBox);
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }

        private void OnCurrentItemChanged(object sender, EventArgs e)
        {
            // Runs on every change to the bound Company, so Next is enabled only while its
            // validation rules pass.
            Wizard.NextEnabled = Company.IsValid;
        }
    }
}
