/*
 * Runs a UDP broadcast search for devices, lists each reported module in a list view, and copies
 * the name, alias and IP of the chosen row into MainForm.Instance.tcpSetting. The constructor
 * starts Proc_SearchDevice on a background thread, and the same method runs again on the UI thread
 * when Search is clicked or when configuration reports changed properties. Every control update
 * checks InvokeRequired, so it works from either thread. During a search all four buttons are
 * disabled; Search and Cancel are re-enabled when it ends, and OK and Configuration follow the
 * list selection. Column sorting is refused while a search is running.
 */
using System;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PluginCore;
using PowerMeterUtility.Helps;
using PowerMeterUtility.Utility;


namespace PowerMeterUtility.Dialogs
{
    public partial class UdpSearchDialog : Form
    {
        /// <summary>
        /// Worker thread started once by InitializeCustomization; the FormClosed handler joins it.
        /// Later searches from buttons do not use it.
        /// </summary>
        Thread autoSearchThread;
        /// <summary>
        /// Comparer installed as the list's ListViewItemSorter; its SortColumn and Order are
        /// changed by column clicks.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter;

        public UdpSearchDialog()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it overwrites the designer's default texts.
            InitializeLocalization();

            // Starts the background search, so the search begins as soon as the dialog is
            // constructed, before it is shown.
            InitializeCustomization();
        }

        #region Localization Methods 
        /// <summary>
        /// To enable string translation, specify the object property you need. 
        /// </summary>
        private void InitializeLocalization()
        {
            // Each text comes from a resource key through TextHelper.GetString, replacing the
            // English text set in the designer.
            this.Text = PluginCore.Localization.TextHelper.GetString("Label.CommunicationInterfaceSetting");
            this.label_selectServer.Text = PluginCore.Localization.TextHelper.GetString("Label.SelectServer");
            this.btn_Search.Text = PluginCore.Localization.TextHelper.GetString("Label.Search");
            this.btn_configuration.Text = PluginCore.Localization.TextHelper.GetString("Label.Configuration");
            this.btn_OK.Text = PluginCore.Localization.TextHelper.GetString("Label.OK");
            this.btn_Cancel.Text = PluginCore.Localization.TextHelper.GetString("Label.Cancel");
        }

        /// <summary>
        /// Specify the properties of the panel when make the panel cumtomization . 
        /// </summary>
        private void InitializeCustomization()
        {
            // The handle is made before the search thread starts, so the thread's InvokeRequired
            // and Invoke reach the UI thread.
            CreateHandle();
            autoSearchThread = new Thread(new ThreadStart(Proc_SearchDevice));
            Thread.Sleep(200);
            autoSearchThread.Start();

            // The worker has already started here. Its Invoke calls wait until the UI thread pumps
            // messages, so its list updates are applied only once the dialog's message loop runs.
            this.lvwColumnSorter = new ListViewColumnSorter();
            this.listView_udp.ListViewItemSorter = this.lvwColumnSorter;
            this.listView_udp.View = View.Details;
            // Sorting is wired here, not in the designer, because it depends on the sorter created
            // above.
            this.listView_udp.ColumnClick += new ColumnClickEventHandler(listView_udp_ColumnClick);
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Write-only property for the status bar text, callable from the worker thread or the UI
        /// thread.
        /// </summary>
        private string UdpStatusText
        {
            set
            {
                if (InvokeRequired)
                {
                    this.Invoke((MethodInvoker)(() =>
                    {
                        this.toolStripStatusLabel_udp.Text = value;
                        // Update forces an immediate repaint, so the text appears even when the UI
                        // thread is busy running the search loop itself.
                        this.Update();
                    }));
                }
                else
                {
                    this.toolStripStatusLabel_udp.Text = value;
                    this.Update();
                }
            }
        }
         
        /// <summary>
        /// Search procedure: disable the buttons and clear the list, initialise the engine once,
        /// set its options, start broadcasting, poll for modules until a stop condition holds, then
        /// stop broadcasting. Early returns and exceptions still reach the finally block, which
        /// re-enables Search and Cancel.
        /// </summary>
        private void Proc_SearchDevice()
        {
            try
            {
                if (InvokeRequired)
                {
                    this.Invoke((MethodInvoker)(() =>
                    {
                        this.btn_Search.Enabled = false;
                        this.btn_Cancel.Enabled = false;
                        this.btn_configuration.Enabled = false;
                        this.btn_OK.Enabled = false;
                        this.listView_udp.Items.Clear();
                    }));
                }
                else
                {
                    this.btn_Search.Enabled = false;
                    this.btn_Cancel.Enabled = false;
                    this.btn_configuration.Enabled = false;
                    this.btn_OK.Enabled = false;
                    this.listView_udp.Items.Clear();
                }


                // nFound counts modules already shown (module indexes are 1-based); nLast holds
                // the count read in the latest iteration.
                int ecode;
                int nFound = 0;
                int nLast = 0;

                #region Init UDP Search Engine
                // IsUdpInited is a static flag, so the engine is initialised only once across
                // searches and dialog instances.
                if (UdpSearcher.IsUdpInited == false)
                {
                    ecode = UdpSearcher.USearch_Init(54321);
                    if (ecode != 0)
                    {
                        string infoText = PluginCore.Localization.TextHelper.GetString("Label.SearchInitialFailed");
                        // The localized text takes the error code as its first format argument;
                        // the method then returns without broadcasting.
                        this.UdpStatusText = String.Format(infoText, ecode.ToString());
                        return;
                    }
                    UdpSearcher.IsUdpInited = true;
                }
                #endregion

                #region Setup Search options
                UdpSearcher.USearch_SetOptions(3000, 0, "PM-");
                Thread.Sleep(100);
                #endregion

                #region Start Broadcasting
                string sSearch = PluginCore.Localization.TextHelper.GetString("Label.SearchAvailableDevice");
                this.UdpStatusText = String.Format(sSearch);

                // A negative code ends the search before the polling loop. Nonnegative codes count
                // as success.
                ecode = UdpSearcher.USearch_BroadcastStart(UdpSearcher.SearchAddress, 57188, "LANNOTRA7188E,00\r", 0);  // For General model
                if (ecode < 0)
                {
                    // Code -1 also shows a message box about having no IPv4 address, in addition
                    // to the status text below.
                    if (ecode == -1)
                    {
                        MessageBox.Show("NO available IPV4 address found.");
                    }

                    string infoText = PluginCore.Localization.TextHelper.GetString("Label.SearchModulesFailed");
                    this.UdpStatusText = String.Format(infoText, ecode.ToString());
                    return;
                }
                #endregion



                // nZeroFound counts idle polls since the last new module; keepcount counts polls
                // in which the engine state was not 1 and is never reset.
                int cnt_Now = 0;
                int nZeroFound=0;
                int keepcount = 0;
                while (true)
                {
                    #region Update UDP Info
                    cnt_Now = 0;
                    // The count is read twice, 10 ms apart, and only the second reading is kept.
                    for (int i = 0; i < 2; i++)
                    {
                        cnt_Now = UdpSearcher.USearch_GetCount();
                        Thread.Sleep(10);
                    }

                    string str_AvailableDevice = PluginCore.Localization.TextHelper.GetString("Label.SearchAvailableDevice") + " [" + cnt_Now.ToString() + "] items found.";
                    this.UdpStatusText = String.Format(str_AvailableDevice, new object[]{});

                    if (nLast != cnt_Now)
                    {
                        nLast = cnt_Now;
                    }
                    #endregion

                    #region Found more devices?
                    // At most one module is displayed per iteration. If the count jumps from 0 to
                    // 3, modules 1, 2 and 3 are shown in three successive iterations, about 100 ms
                    // apart.
                    if (nFound < cnt_Now)
                    {
                        nFound++;
                        nZeroFound = 0;

                        // nFound is incremented first, so it is the 1-based index of the module to
                        // fetch.
                        ecode = DisplayFoundModule(nFound);
                        if (ecode < 0)
                        {
                            // On failure the counter is rolled back and the loop ends, but
                            // broadcasting is still stopped below.
                            nFound--;
                            break; // Jump out of while(1)
                        }

                        Thread.Sleep(100);
                    }
                    #endregion
                    #region Didn't find more
                    else // No more new modules
                    {
                        Thread.Sleep(100);

                        // Any state other than 1 counts toward the stop condition; after four such
                        // polls (keepcount > 3) the loop ends.
                        if (UdpSearcher.USearch_GetState() != 1)
                        {
                            keepcount++;
                        }

                        if (keepcount > 3)
                        {
                            break;
                        }

                        // When every counted module is shown, the idle counter rises. 51 idle
                        // polls of about 120 ms each (roughly 6 s with no new module) end the
                        // loop.
                        if (nLast == nFound)
                        {
                            nZeroFound++;
                            if (nZeroFound > 50)
                                break;
                        }
                    }
                    #endregion
                }// while

                // Reached after any break from the loop; the early returns above skip this call.
                UdpSearcher.USearch_BroadcastStop();

                this.UdpStatusText = "";
            }
            catch (Exception ex)
            {
                // Only a missing native DLL is reported to the user; other exceptions end the
                // search with no message.
                if (ex is System.DllNotFoundException)
                {
                    this.Invoke((MethodInvoker)(() =>
                    {
                        MessageBox.Show(this, @"The dll is not found.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
 
                }
            }
            finally
            {
                // OK and Configuration stay disabled here; listView_udp_SelectedIndexChanged
                // enables them again once a row is selected.
                if (InvokeRequired)
                {
                    this.Invoke((MethodInvoker)(() =>
                    {
                        this.btn_Search.Enabled = true;
                        this.btn_Cancel.Enabled = true;
                    }));
                }
                else
                {
                    this.btn_Search.Enabled = true;
                    this.btn_Cancel.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Fetches module idx (1-based) and shows it in list row idx-1, adding the row or
        /// overwriting an existing one. Returns the negative code from USearch_GetModuleInfo, or 0
        /// on success.
        /// </summary>
        int DisplayFoundModule(int idx)
        {

            string nameStr = string.Empty;
            string ipStr = string.Empty;
            string maskStr = string.Empty;
            string aliasStr = string.Empty;
            string gatewayStr = string.Empty;
            string dhcpStr = string.Empty;
            string macStr = string.Empty;

            int ecode = UdpSearcher.USearch_GetModuleInfo(idx, ref nameStr, ref aliasStr, ref ipStr, ref maskStr, ref gatewayStr, ref macStr, ref dhcpStr);
            if ( ecode < 0 )
            {
                return ecode;
            }

            // Eight values for seven columns: the eighth subitem holds the module index, which is
            // not displayed, and btn_configuration_Click reads it back.
            ListViewItem udpItem = new ListViewItem(new string[]{nameStr,aliasStr,ipStr,maskStr,gatewayStr,macStr,dhcpStr,idx.ToString()});

            // Converts the 1-based module index to a 0-based row index, so module 3 goes in row 2.
            int updateItemIndex = idx-1;
            if (InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    // A row that does not exist yet is appended; an existing row is refreshed in
                    // place, leaving its hidden index subitem unchanged.
                    if ( updateItemIndex >= this.listView_udp.Items.Count )
                    {
                        this.listView_udp.Items.Add(udpItem);
                    }
                    else
                    {
                        ListViewItem retItem = this.listView_udp.Items[updateItemIndex];
                        retItem.SubItems[0].Text = nameStr;
                        retItem.SubItems[1].Text = aliasStr;
                        retItem.SubItems[2].Text = ipStr;
                        retItem.SubItems[3].Text = maskStr;
                        retItem.SubItems[4].Text = gatewayStr;
                        retItem.SubItems[5].Text = macStr;
                        retItem.SubItems[6].Text = dhcpStr;
                    }
                    this.Update();
                }));
            }
            else
            {
                if (updateItemIndex >= this.listView_udp.Items.Count)
                {
                    this.listView_udp.Items.Add(udpItem);
                }
                else
                {
                    ListViewItem retItem = this.listView_udp.Items[updateItemIndex];
                    retItem.SubItems[0].Text = nameStr;
                    retItem.SubItems[1].Text = aliasStr;
                    retItem.SubItems[2].Text = ipStr;
                    retItem.SubItems[3].Text = maskStr;
                    retItem.SubItems[4].Text = gatewayStr;
                    retItem.SubItems[5].Text = macStr;
                    retItem.SubItems[6].Text = dhcpStr;
                }
                this.Update();
            }

            return 0;
        }

         
        #endregion

        #region Event Handler Methods

        #region Search Event Handler
        private void btn_Search_Click(object sender, EventArgs e)
        {
            // Clears the list's sort order before the list is rebuilt; the search then runs on the
            // UI thread, not on autoSearchThread.
            this.listView_udp.Sorting = SortOrder.None;
            Proc_SearchDevice();
        }
        #endregion

        #region Configure Event Handler
        private void btn_configuration_Click(object sender, EventArgs e)
        {
            int idx = -1;
            if (this.listView_udp.SelectedIndices.Count > 0)
            {
                // Reads the hidden module index from subitem 7, so it does not depend on the row's
                // current position after sorting.
                idx = Int32.Parse(this.listView_udp.SelectedItems[0].SubItems[7].Text);

                ConfigServerDialog configDlg = new ConfigServerDialog();
                configDlg.SetModule(idx);
                configDlg.ShowDialog();
                configDlg.Dispose();
                // A change reported by the configuration dialog starts a fresh search so the list
                // shows the new settings.
                if (configDlg.PropertiesChanged)
                {
                    Proc_SearchDevice();
                }
            }
        }
        #endregion

        #region Close Event Handler
        /// <summary>
        /// Waits up to 500 ms for the worker thread. If it is still running, the thread is aborted
        /// and the engine closed, and any exception from these calls is ignored.
        /// </summary>
        private void UdpSearchDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            if ( !autoSearchThread.Join(500) )
            {
                try
                {
                    autoSearchThread.Abort();
                    UdpSearcher.USearch_Close();
                }
                catch
                {
                }    
            }
        }

        /// <summary>
        /// Closes the search engine and clears the three connection fields in
        /// MainForm.Instance.tcpSetting before closing the dialog.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            UdpSearcher.USearch_Close();
            MainForm.Instance.tcpSetting.devName = string.Empty;
            MainForm.Instance.tcpSetting.nickname = string.Empty;
            MainForm.Instance.tcpSetting.devIP = string.Empty;
            this.Close();
        }

        #endregion

        /// <summary>
        /// With a selection, stores the row's name, alias and IP and closes the dialog; otherwise
        /// tells the user to select a device and keeps the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if ( listView_udp.SelectedIndices.Count > 0 )
            {
                ListViewItem selectItem = listView_udp.Items[listView_udp.SelectedIndices[0]];
                // TrimEnd('\0') strips trailing NUL characters from the module strings before they
                // are stored.
                MainForm.Instance.tcpSetting.devName = (selectItem.SubItems[0].Text).TrimEnd('\0');
                MainForm.Instance.tcpSetting.nickname = (selectItem.SubItems[1].Text).TrimEnd('\0');
                MainForm.Instance.tcpSetting.devIP = (selectItem.SubItems[2].Text).TrimEnd('\0');

                this.Close();
                return;
            }

            string infoText = PluginCore.Localization.TextHelper.GetString("Info.SelectDeviceForConnection");
            string caption = PluginCore.Localization.TextHelper.GetString("Title.InfoDialog");
            MessageBox.Show(infoText, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// OK and Configuration are enabled exactly while a row is selected.
        /// </summary>
        private void listView_udp_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool hasSelection = listView_udp.SelectedIndices.Count > 0;
            btn_OK.Enabled = hasSelection;
            btn_configuration.Enabled = hasSelection;
        }
        #endregion

        private void listView_udp_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // A disabled Search button means a search is running, so sorting is ignored while rows
            // are still being added at fixed positions.
            if ( !this.btn_Search.Enabled )
            {
                return; 
            }
 
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    // Clicking the column that is already sorted flips its direction.
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.SortColumn = e.Column;
                // A newly clicked column always starts in ascending order.
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            this.listView_udp.Sort();
        }

        /// <summary>
        /// Headers are owner-drawn with a light grey background and their default text.
        /// </summary>
        private void listView_udp_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.Graphics.FillRectangle(Brushes.Gainsboro, e.Bounds);
            e.DrawText();
        }

        /// <summary>
        /// Items use standard drawing; only the headers get custom drawing.
        /// </summary>
        private void listView_udp_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
           e.DrawDefault = true;
        }
    }
}
