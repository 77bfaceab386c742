/*
 * A user control that pairs a label with a read-only drop-down of serial port names. On load it
 * refills the list with a blank entry plus the ports the system reports, then reselects the port
 * stored through CommPort, so a value set before load is applied once the list exists.
 */
using System;

namespace DORDETEC.Tools.DS899AddCard
{
    public partial class CommSettingUserCtl : DevExpress.XtraEditors.XtraUserControl
    {
        private int _index = 0;
        private string _lblName = "";
        /// <summary>
        /// Last known port, kept so Load can reselect it after refilling the list.
        /// </summary>
        private string _commPort = "";

        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }
        public string LabelName
        {
            get { return _lblName; }
            set { _lblName = value; lblName.Text = value; }
        }
        public string CommPort
        {
            get
            {
                // With nothing selected, the stored value is returned instead, "" by default.
                if (cmbPorts.SelectedItem != null)
                {
                    _commPort = this.cmbPorts.SelectedItem.ToString();
                }

                return _commPort;
            }
            set { _commPort = value; cmbPorts.SelectedItem = value; }
        }

        public CommSettingUserCtl()
        {
            InitializeComponent();
        }

        private void CommSettingUserCtl_Load(object sender, EventArgs e)
        {
            LoadPorts();
            this.cmbPorts.SelectedItem = this._commPort;
        }
        void LoadPorts()
        {
            cmbPorts.Properties.Items.Clear();
            // This blank entry gives the empty default port an item to match.
            cmbPorts.Properties.Items.Add("");

            string[] portNames = System.IO.Ports.SerialPort.GetPortNames();

            if (portNames != null && portNames.Length > 0)
            {
                for (int i = 0; i < portNames.Length; i++)
                {
                    cmbPorts.Properties.Items.Add(portNames[i]);
                }
            }
        }
    }
}
