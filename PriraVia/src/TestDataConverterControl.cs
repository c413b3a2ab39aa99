using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Configurations;
using LogMessages;

namespace PriraVia
{
    /// <summary>
    /// Clase con la que convertir los datos válidos de las cuentas en CSV válidos para importar en la ITMisarelGraphDB
    /// </summary>
    public partial class TestDataConverterControl : UserControl
    {
        public event EventHandler GoBackFired;
        private General config;
        private ConverterObject converter = null;
        private string dateFormat = "dd-MM-yyyy";
        private DateTime lastTimeDoEvents = DateTime.MinValue; //ultima vez que refrescamos los ficheros

        public XMLDataParser DataParser { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public TestDataConverterControl()
        {
            //Initialize Control
            InitializeComponent();
            //Doble buffered
            this.SetStyle(ControlStyles.UserPaint, true);
            // UserPaint together with AllPaintingInWmPaint makes the control paint itself in
            // WM_PAINT only, skipping the separate background erase, which cuts flicker while
            // traces are appended.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            //Labels
            lblMisarelGraphDB.Text = Languages.Language.Messages["LBL_DATABASE"];
            lblCountfilesPath.Text = Languages.Language.Messages["LBL_COUNTPATH"];
            lblSelShop.Text = Languages.Language.Messages["LBL_SELECTEDSHOP"];
            lblDestinationPath.Text = Languages.Language.Messages["LBL_CONVERTDATA_DESTINATION_PATH"];
            grxFilterByDate.Text = Languages.Language.Messages["LBL_DATE_FILTER"];
            lblInitDate.Text = Languages.Language.Messages["LBL_INIT_DATE_FILTER"] + " (" + dateFormat + ")";
            lblEndDate.Text = Languages.Language.Messages["LBL_END_DATE_FILTER"] + " (" + dateFormat + ")";
            btnCleanDestPath.Text = Languages.Language.Messages["CLEAR"];

            //Establecemos las fechas por defecto
            txtInitDate.Text = DateTime.Now.AddDays(-1).ToString(dateFormat);
            txtEndDate.Text = DateTime.Now.ToString(dateFormat);

            //Inicializamos los datos del control
            InitializeData();
        }

        /// <summary>
        /// Validación previa de los datos que se convertirán
        /// </summary>
        /// <returns></returns>
        private bool ValidateData()
        {
            bool valid = true;

            //Validamos las fechas
            if (grxFilterByDate.Checked)
            {
                //Fecha inicio y fecha final
                try
                {
                    // A null format provider means the current culture; only the result of parsing
                    // matters here, the values are parsed again in StartConversion.
                    DateTime.ParseExact(txtInitDate.Text, dateFormat, null);
                    DateTime.ParseExact(txtEndDate.Text, dateFormat, null);
                }
                catch (Exception ex)
                {
                    valid = false;
                    MisarelMessages.MsgError.DisplayError(Languages.Language.Messages["LOG_DATEFORMATERROR", ex.Message], Languages.Language.Messages["ERR_MSGBOXTITLE_ERROR"]);
                }
            }

            //Comprobamos que haya algún shop seleccionado
            if (valid)
            {
                bool someShopsSelected = false;
                foreach (ListViewItem lstItem in lstShops.Items)
                {
                    if (lstItem.Checked)
                    {
                        someShopsSelected = true;
                        break;
                    }
                }
                if (!someShopsSelected)
                {
                    valid = false;
                    MisarelMessages.MsgError.DisplayError(Languages.Language.Messages["LBL_SELECT_ONE_SHOP"], Languages.Language.Messages["ERR_MSGBOXTITLE_ERROR"]);
                }
            }

            return valid;
        }

        /// <summary>
        /// Inicializa los datos para la conversión
        /// </summary>
        private void InitializeData()
        {
            //Recuperamos los datos de la base de datos y del path de count files
            config = new General();
            config.Load();
            txtPecographDB.Text = config.DatabaseFile;
            txtCountfilesPath.Text = config.FilesDirectory;
            // An empty configured destination falls back to a Converter_Data folder under the data
            // path.
            txtDestPath.Text = !String.IsNullOrEmpty(config.DestinationConverterPath) ? config.DestinationConverterPath : Path.Combine(Miscellaneous.DataPath(), "Converter_Data");
            //Cargamos los shops que tenemos dentro del directorio de count files
            string[] directoryShops = Directory.GetDirectories(config.FilesDirectory);
            foreach (string dirShop in directoryShops)
                lstShops.Items.Add(dirShop);
            // A width of -1 sizes the single column to its longest item.
            lstShops.Columns[0].Width = -1;
        }

        #region EVENTOS

        /// <summary>
        /// Abre la carpeta con los datos convertidos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShowResults_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(txtDestPath.Text);
        }


        /// <summary>
        /// Vuelve a la pantalla anterior
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGoBack_Click(object sender, EventArgs e)
        {
            if (GoBackFired != null)
                GoBackFired(this, EventArgs.Empty);
        }

        /// <summary>
        /// Permite elegir el path en el que se incluirán los ficheros generados
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChangeDestPath_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialogFolder = new FolderBrowserDialog())
            {
                dialogFolder.Description = Languages.Language.Messages["LBL_CONVERTDATA_DESTINATION_PATH"];

                // Any result other than Cancel is accepted, so the path is left unchanged only
                // when the dialog is cancelled.
                if (dialogFolder.ShowDialog(this) != DialogResult.Cancel)
                {
                    txtDestPath.Text = dialogFolder.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Inicializamos el proceso de conversión de datos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStartConversion_Click(object sender, EventArgs e)
        {
            if (converter == null && ValidateData())
                StartConversion();
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lstItem in lstShops.Items)
                lstItem.Checked = true;
        }

        private void btnSelectNone_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lstItem in lstShops.Items)
                lstItem.Checked = false;
        }

        private void btnCleanDestPath_Click(object sender, EventArgs e)
        {
            // Only the last failure is kept; deletion goes on through every folder and a single
            // error box is shown at the end.
            Exception lastError = null;
            
            // The question is asked first, so the user is prompted even when the folder is empty
            // or missing; only subfolders are removed, files directly in the destination stay.
            if ((MisarelMessages.MsgError.DisplayQuestion(Languages.Language.Messages["MSGBOXTEXT_DELETE_CONVERTED_DATA", txtDestPath.Text], Languages.Language.Messages["CLEAR"]) == System.Windows.Forms.DialogResult.Yes)
                && (!String.IsNullOrEmpty(txtDestPath.Text))
                && (Directory.Exists(txtDestPath.Text)))
            {
                string[] directoriesToDelete = Directory.GetDirectories(txtDestPath.Text);
                if (directoriesToDelete != null && directoriesToDelete.Length > 0)
                {
                    foreach (string dir in directoriesToDelete)
                    {
                        try
                        {
                            Directory.Delete(dir, true);
                        }
                        catch (Exception ex)
                        {
                            lastError = ex;
                        }
                    }
                }
                if (lastError != null)
                {
                    MisarelMessages.MsgError.DisplayError(Languages.Language.Messages["ERROR_DELETE_CONVERTED_DATA", lastError.Message], Languages.Language.Messages["CLEAR"]);
                }
            }
        }
        #endregion EVENTOS

        #region CONVERSION

        /// <summary>
        /// Inicializa el proceso de conversión
        /// </summary>
        private void StartConversion()
        {
            //limpiamos los trazas...
            txtTraces.Text = "";

            //Recuperamos la lista con los shops seleccionados
            List<string> shopsToConvert = new List<string>();
            foreach (ListViewItem lstItem in lstShops.Items)
                if (lstItem.Checked)
                    shopsToConvert.Add(lstItem.Text);

            // Without the date filter the range is MinValue to MaxValue, which passes every date
            // to the converter.
            DateTime dtInitDate = DateTime.MinValue;
            DateTime dtEndDate = DateTime.MaxValue;
            if (grxFilterByDate.Checked)
            {
                // These parses repeat the checks in ValidateData, which must run first or a bad
                // date throws here on the UI thread.
                dtInitDate = DateTime.ParseExact(txtInitDate.Text, dateFormat, null);
                dtEndDate = DateTime.ParseExact(txtEndDate.Text, dateFormat, null);
            }
            //Inicializamos el proceso de conversión asíncronamente
            converter = new ConverterObject(shopsToConvert, txtDestPath.Text, DataParser, dtInitDate, dtEndDate, true);
            converter.TraceStrFired += new StringDelegate(converter_TraceStrFired);
            converter.ErrorFired += new StringDelegate(converter_ErrorFired);
            converter.DiffHeadersFired += new StringDelegate(converter_CancelFired);

            // The conversion runs asynchronously; FinishConversion is called when it ends,
            // possibly on another thread.
            converter.BeginStartConversion(FinishConversion);
        }

        /// <summary>
        /// Evento lanzado cuando la conversión es cancelada
        /// </summary>
        /// <param name="strParam"></param>
        private void converter_CancelFired(string strParam)
        {
            MisarelMessages.MsgError.DisplayError(strParam, Languages.Language.Messages["LBL_CANCELCONVERSION"]);
        }

        /// <summary>
        /// Evento lanzado al producirse un error en alguna de las conversiones
        /// </summary>
        /// <param name="strParam">El error</param>
        private void converter_ErrorFired(string strParam)
        {
            //Se produjo un error en la conversión del csv
            WriteTrace("ERROR: " + strParam);
        }

        /// <summary>
        /// Procesa el final de la conversión
        /// </summary>
        /// <param name="result">Resultado asíncrono del proceso</param>
        private void FinishConversion(IAsyncResult result)
        {
            // The callback may arrive off the UI thread, so it reposts itself to the UI thread
            // before touching controls or calling EndConversion.
            if (btnShowResults.InvokeRequired)
            {
                btnShowResults.BeginInvoke(new AsyncCallback(FinishConversion), new object[] { result });
                return;
            }

            converter.EndConversion(result);

            // Handlers are removed so that a later conversion on a new converter does not leave
            // this one raising traces into the control.
            converter.TraceStrFired -= new StringDelegate(converter_TraceStrFired);
            converter.ErrorFired -= new StringDelegate(converter_ErrorFired);
            converter.DiffHeadersFired -= new StringDelegate(converter_CancelFired);

            if (converter.ConversionCancelled)
                WriteTrace("Conversion cancelled!!!");
            else
                WriteTrace("Finish conversion!!!");

            converter = null;
            btnShowResults.Visible = true;
        }

        /// <summary>
        /// Evento que recibe las trazas de la aplicación
        /// </summary>
        /// <param name="strParam">La traza</param>
        private void converter_TraceStrFired(string strParam)
        {
            WriteTrace(strParam);
        }

        /// <summary>
        /// Método que escribe la traza en los componentes correspondientes
        /// </summary>
        /// <param name="trace">La traza</param>
        private void WriteTrace(string trace)
        {
            if (txtTraces.InvokeRequired)
            {
                // Trace events come from the conversion thread; the call is reposted to the UI
                // thread and returns at once without waiting.
                txtTraces.BeginInvoke(new StringDelegate(WriteTrace), trace);
                return;
            }

            txtTraces.Text += trace + Environment.NewLine;

            // DoEvents runs at most once per second to keep the window responsive without pumping
            // messages on every trace line.
            if ((DateTime.Now - lastTimeDoEvents).TotalSeconds > 1)
            {
                lastTimeDoEvents = DateTime.Now;
                Application.DoEvents();
            }
        }

        #endregion CONVERSION
    }
}
