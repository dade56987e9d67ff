/*
 * Holds the application's persisted settings as one serializable object whose public properties
 * are both stored and shown for editing. Each property is a plain get/set over a private field;
 * the field's initializer supplies the starting value. Attributes supply the display name, the
 * localized description and category keys, and a DefaultValue that an editor compares against.
 * SetValue and GetValue reach any public property by name through reflection, and turn any lookup
 * or type failure into a no-op or null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Settings
{
    /// <summary>
    /// Serializable lets the whole object, including every private field below, be written and
    /// restored as one unit, so a field added here joins that stored form.
    /// </summary>
    [Serializable]
    [DefaultProperty("AutoFilterList")]
    public class SettingObject
    {
        #region LorbeRexSettings default values

        /// <summary>
        /// Starts at UTF8, matching its DefaultValue attribute, so a fresh object shows this
        /// setting as unchanged in a property editor.
        /// </summary>
        private PluginCore.DefaultCodePage defaultCodePage = PluginCore.DefaultCodePage.UTF8;
        [DisplayName("Default CodePage")]
        [DefaultValue(PluginCore.DefaultCodePage.UTF8)]
        [PluginCore.Localization.LocalizedDescription("LORBEREX.Description.DefaultCodePage")]
        public PluginCore.DefaultCodePage DefaultCodePage
        {
            get { return defaultCodePage; }
            set { defaultCodePage = value; }
        }

        /// <summary>
        /// Has no initializer, so it starts at the enum's default value; the DefaultValue attribute
        /// only drives editor display and reset and never assigns the field.
        /// </summary>
        private PluginCore.Localization.LocaleVersion localeVersion;

        [DisplayName("Selected Locale")]
        [DefaultValue(PluginCore.Localization.LocaleVersion.en_US)]
        [PluginCore.Localization.LocalizedDescription("LORBEREX.Description.LocaleVersion")]
        public PluginCore.Localization.LocaleVersion LocaleVersion
        {
            get { return localeVersion; }
            set { localeVersion = value; }
        }

        #endregion LorbeRexSettings default values

        #region FlashDevelop.State default values

        /// <summary>
        /// A fresh object describes a maximized window at the origin with an 800 by 600 size; Point
        /// and Size are value types, so changing a copy read from these properties does not alter
        /// the stored setting.
        /// </summary>
        private FormWindowState windowState = FormWindowState.Maximized;
        [DisplayName("Window State")]
        [PluginCore.Localization.LocalizedCategory("FlashDevelop.Category.State")]
        [PluginCore.Localization.LocalizedDescription("FlashDevelop.Description.WindowState")]
        public FormWindowState WindowState
        {
            get { return windowState; }
            set { windowState = value; }
        }

        private System.Drawing.Point windowPosition = new System.Drawing.Point(0, 0);
        [DisplayName("Window Position")]
        [PluginCore.Localization.LocalizedCategory("FlashDevelop.Category.State")]
        [PluginCore.Localization.LocalizedDescription("FlashDevelop.Description.WindowPosition")]
        public System.Drawing.Point WindowPosition
        {
            get { return windowPosition; }
            set { windowPosition = value; }
        }

        private System.Drawing.Size windowSize = new System.Drawing.Size(800, 600);
        [DisplayName("Window Size")]
        [PluginCore.Localization.LocalizedCategory("FlashDevelop.Category.State")]
        [PluginCore.Localization.LocalizedDescription("FlashDevelop.Description.WindowSize")]
        public System.Drawing.Size WindowSize
        {
            get { return windowSize; }
            set { windowSize = value; }
        }

        /// <summary>
        /// Application.StartupPath is read when each SettingObject is constructed, so the starting
        /// path is the running executable's folder at that moment.
        /// </summary>
        private string latestDialogPath = Application.StartupPath;
        [DisplayName("Last Active Path")]
        [PluginCore.Localization.LocalizedCategory("FlashDevelop.Category.State")]
        [PluginCore.Localization.LocalizedDescription("FlashDevelop.Description.LatestDialogPath")]
        public string LatestDialogPath
        {
            get { return latestDialogPath; }
            set { latestDialogPath = value; }
        }

        #endregion

        #region ProjectManager.General default values

        /// <summary>
        /// Browsable(false) keeps this and the next setting out of the property editor while they
        /// are still stored.
        /// </summary>
        private bool createProjectDirectory = true;
        [System.ComponentModel.Browsable(false)]
        public bool CreateProjectDirectory
        {
            get { return createProjectDirectory; }
            set { createProjectDirectory = value; }
        }

        private string newProjectDefaultDirectory = string.Empty;
        [System.ComponentModel.Browsable(false)]
        public string NewProjectDefaultDirectory
        {
            get { return newProjectDefaultDirectory; }
            set { newProjectDefaultDirectory = value; }
        }

        #endregion ProjectManager.General default values

        #region ProjectManager.Exclusions default values

        /// <summary>
        /// The getter returns this same array, so a caller that edits its elements changes the
        /// stored setting directly; null is accepted as is.
        /// </summary>
        private string[] excludedDirectories = new string[] { "obj", ".svn", "_svn", ".cvs", "_cvs", "_sgbak" };
        [DisplayName("Excluded Directories")]
        [PluginCore.Localization.LocalizedDescription("ProjectManager.Description.ExcludedDirectories")]
        [PluginCore.Localization.LocalizedCategory("ProjectManager.Category.Exclusions")]
        public string[] ExcludedDirectories
        {
            get { return excludedDirectories; }
            set { excludedDirectories = value; }
        }

        private bool autoExecuteProject = false;
        [DisplayName("Auto Execute Project")]
        [PluginCore.Localization.LocalizedCategory("ProjectManager.Category.State")]
        [PluginCore.Localization.LocalizedDescription("ProjectManager.Description.AutoExecuteProject")]
        public bool AutoExecuteProject
        {
            get { return autoExecuteProject; }
            set { autoExecuteProject = value; }
        }

        private string lastProjectPath = string.Empty;
        [DisplayName("Last Project Path")]
        [PluginCore.Localization.LocalizedCategory("ProjectManager.Category.State")]
        [PluginCore.Localization.LocalizedDescription("ProjectManager.Description.LatestProjectPath")]
        public string LastProjectPath
        {
            get { return lastProjectPath; }
            set { lastProjectPath = value; }
        }

        #endregion ProjectManager.Exclusions default values

        #region ModbusSettings default values

        /// <summary>
        /// Kept as free text with no check here, so any string, including an empty one, is stored
        /// as given.
        /// </summary>
        private string comPortNumber = string.Empty;
        [DisplayName("COM Port")]
        [DefaultValue("COM1")]
        [PluginCore.Localization.LocalizedDescription("LORBEREX.Label.ComPort")]
        public string COMPortNumber
        {
            get { return comPortNumber; }
            set { comPortNumber = value; }
        }

        /// <summary>
        /// Meter IDs are single bytes, so they range from 0 to 255; the serial and TCP IDs are kept
        /// separately and both start at 1.
        /// </summary>
        private byte meterId = 0x01;
        [DisplayName("Meter ID")]
        [DefaultValue((byte)1)]
        [PluginCore.Localization.LocalizedDescription("LORBEREX.Label.MeterID")]
        public byte MeterID
        {
            get { return meterId; }
            set { meterId = value; }
        }

        private byte meterId_tcp = 0x01;
        [DisplayName("Meter ID TCP")]
        [DefaultValue((byte)1)]        
        [PluginCore.Localization.LocalizedDescription("LORBEREX.Label.MeterIDTcp")]
        public byte MeterID_Tcp
        {
            get { return meterId_tcp; }
            set { meterId_tcp = value; }
        }

        /// <summary>
        /// Stored as a raw byte, and starts at its default of one stop bit.
        /// </summary>
        private byte stopbits = 1;
        [DisplayName("Stop Bits")]
        [DefaultValue((byte)1)]
        [PluginCore.Localization.LocalizedDescription("LORBEREX.Label.StopBits")]
        public byte StopBits
        {
            get { return stopbits; }
            set { stopbits = value; }
        }

        /// <summary>
        /// Stored as a raw byte starting at 0; no mapping to a parity mode happens here and any
        /// byte value is accepted.
        /// </summary>
        private byte parity = 0;
        [DisplayName("Parity")]
        [DefaultValue((byte)0)]
        [PluginCore.Localization.LocalizedDescription("LORBEREX.Label.Parity")]
        public byte Parity
        {
            get { return parity; }
            set { parity = value; }
        }

        #endregion ModbusSettings default values
        
        /// <summary>
        /// Sets a public property by its exact, case-sensitive name. An unknown or null name, or a
        /// value of the wrong type, makes the reflection call throw; the catch leaves the setting
        /// unchanged. For example, SetValue("MeterID", 5) passes a boxed int, which reflection will
        /// not narrow to byte, so MeterID keeps its old value; (byte)5 works.
        /// </summary>
        public void SetValue(string name, object value)
        {
            try
            {
                GetType().GetProperty(name).SetValue(this, value, null);
            }
            catch (System.Exception)
            {
                // swallow any exceptions...
            }
        }

        /// <summary>
        /// Reads a public property by its exact name, boxing value types. An unknown name returns
        /// null, the same as a property holding null, such as LatestDialogPath set to null, so
        /// callers cannot tell the two apart from the result.
        /// </summary>
        public object GetValue(string name)
        {
            try
            {
                return GetType().GetProperty(name).GetValue(this, null);
            }
            catch (System.Exception)
            {
                // swallow any exceptions...
                return null;
            }
        }
    }
}
