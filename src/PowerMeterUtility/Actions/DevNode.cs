/*
 * Holds the settings of one serial power meter: text, model type, bus address, PF/PT/CT integers,
 * COM port, stop bit, parity, description and connection state. DevNode fills in defaults for
 * model "PM-2133" and offers a static register list, built on first read, of 36 float registers in
 * four groups of nine: phases a, b and c, then average/total. DevNode4 runs the base constructor,
 * then changes the type to "PM-2134", builds four channel names from the text, and hides the base
 * list with its own 36 registers grouped by channels 1 to 4. Each register list is built once per
 * class and shared by every instance.
 */
using System;
using System.Collections.Generic;

namespace PowerMeterUtility.Actions
{
    /// <summary>
    /// Settings for one meter, plus the register list shared by all meters of this model.
    /// </summary>
    public class DevNode
    {
        private string _text;
        private string _type;
        /// <summary>
        /// A byte, so only 0 to 255 fits; the constructor starts it at 1.
        /// </summary>
        private byte _address;
        /// <summary>
        /// The constructor sets PF, PT and CT to 500, 100 and 1; the setters take any int.
        /// </summary>
        private int _pf;
        private int _pt;
        private int _ct;
        private string _comNo;
        private string _description;
        private MeterConnectState _connState;
        /// <summary>
        /// The constructor sets neither stop bit nor parity, so both start at 0 until set.
        /// </summary>
        private int _stopBit;
        private int _parity;
        /// <summary>
        /// Null until InputRegisters is first read; after that it holds the one list every caller
        /// gets.
        /// </summary>
        private static List<PMRegister> inputRegisters;


        /// <summary>
        /// Text is trimmed, so a null text throws here, while the description is kept as given,
        /// null included.
        /// </summary>
        public DevNode(string text, string description)
        {
            _text = text.Trim();
            _type = "PM-2133";
            _address = 1;
            _pf = 500;
            _pt = 100;
            _ct = 1;
            _comNo = "COM1";
            _description = description;
            // Goes through the property rather than the field so the setter's logic runs, leaving
            // a new node in INIT.
            this.ConnState = MeterConnectState.INIT;
        }

        /// <summary>
        /// The first read builds the list; every later read returns that same instance, so any
        /// change a caller makes to it is seen by all later readers. Each group holds nine entries
        /// in the order V, I, kW, kvar, kVA, PF, kWh, kvarh, kVAh, so entry k of group g sits at
        /// index g*9+k: V_b is at 9 and kW_tot at 29.
        /// </summary>
        public static List<PMRegister> InputRegisters
        {
            get
            {
                if (inputRegisters == null)
                {
                    inputRegisters = new List<PMRegister>();

                    inputRegisters.Add(new FloatPMRegister("V_a", "Volt"));
                    inputRegisters.Add(new FloatPMRegister("I_a", "Amp"));
                    inputRegisters.Add(new FloatPMRegister("kW_a", "kW"));
                    inputRegisters.Add(new FloatPMRegister("kvar_a", "kvar"));
                    inputRegisters.Add(new FloatPMRegister("kVA_a", "kVA"));
                    // The power factor and the three energy entries get an empty unit string.
                    inputRegisters.Add(new FloatPMRegister("PF_a", ""));
                    inputRegisters.Add(new FloatPMRegister("kWh_a", ""));
                    inputRegisters.Add(new FloatPMRegister("kvarh_a", ""));
                    inputRegisters.Add(new FloatPMRegister("kVAh_a", ""));

                    inputRegisters.Add(new FloatPMRegister("V_b", "Volt"));
                    inputRegisters.Add(new FloatPMRegister("I_b", "Amp"));
                    inputRegisters.Add(new FloatPMRegister("kW_b", "kW"));
                    inputRegisters.Add(new FloatPMRegister("kvar_b", "kvar"));
                    inputRegisters.Add(new FloatPMRegister("kVA_b", "kVA"));
                    inputRegisters.Add(new FloatPMRegister("PF_b", ""));
                    inputRegisters.Add(new FloatPMRegister("kWh_b", ""));
                    inputRegisters.Add(new FloatPMRegister("kvarh_b", ""));
                    inputRegisters.Add(new FloatPMRegister("kVAh_b", ""));

                    inputRegisters.Add(new FloatPMRegister("V_c", "Volt"));
                    inputRegisters.Add(new FloatPMRegister("I_c", "Amp"));
                    inputRegisters.Add(new FloatPMRegister("kW_c", "kW"));
                    inputRegisters.Add(new FloatPMRegister("kvar_c", "kvar"));
                    inputRegisters.Add(new FloatPMRegister("kVA_c", "kVA"));
                    inputRegisters.Add(new FloatPMRegister("PF_c", ""));
                    inputRegisters.Add(new FloatPMRegister("kWh_c", ""));
                    inputRegisters.Add(new FloatPMRegister("kvarh_c", ""));
                    inputRegisters.Add(new FloatPMRegister("kVAh_c", ""));

                    inputRegisters.Add(new FloatPMRegister("V_avg", "Volt"));
                    inputRegisters.Add(new FloatPMRegister("I_avg", "Amp"));
                    inputRegisters.Add(new FloatPMRegister("kW_tot", "kW"));
                    inputRegisters.Add(new FloatPMRegister("kvar_tot", "kvar"));
                    inputRegisters.Add(new FloatPMRegister("kVA_tot", "kVA"));
                    inputRegisters.Add(new FloatPMRegister("PF_tot", ""));
                    inputRegisters.Add(new FloatPMRegister("kWh_tot", ""));
                    inputRegisters.Add(new FloatPMRegister("kvarh_tot", ""));
                    inputRegisters.Add(new FloatPMRegister("kVAh_tot", ""));
                    
                    return inputRegisters;
                }
                return inputRegisters;

            }
        }

        public MeterConnectState ConnState
        {
            get
            {
                return _connState;
            }
            set
            {
                // The value is stored before the switch, and every case only breaks, so setting
                // ConnState does nothing but store it.
                _connState = value;

                switch (_connState)
                {
                    case MeterConnectState.INIT:
                        break;

                    case MeterConnectState.SUCCESS:
                        break;

                    case MeterConnectState.RETRY:
                        break;

                    case MeterConnectState.FAILED:
                        break;

                    default:
                        break;
                }
            }
        }

        public string Text
        {
            get { return _text; }
            // Unlike the constructor, this setter stores the value without trimming it.
            set { _text = value; }
        }

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
        
        public byte Address
        {
            get { return _address; }
            set { _address = value; }
        }

        public int PF
        {
            get { return _pf; }
            set { _pf = value; }
        }

        public int PT
        {
            get { return _pt; }
            set { _pt = value; }
        }

        public int CT
        {
            get { return _ct; }
            set { _ct = value; }
        }

        public string ComNo
        {
            get { return _comNo; }
            set { _comNo = value; }
        }

        public int StopBit
        {
            get { return _stopBit; }
            set { _stopBit = value; }
        }

        public int Parity
        {
            get { return _parity; }
            set { _parity = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
    }

    /// <summary>
    /// Model "PM-2134" with four named channels and its own register list.
    /// </summary>
    public class DevNode4 : DevNode
    {
        public string nameCh1;
        public string nameCh2;
        public string nameCh3;
        public string nameCh4;
        /// <summary>
        /// A separate static field from the base one. DevNode.InputRegisters and
        /// DevNode4.InputRegisters are two different lists, and since static properties are not
        /// virtual, the class named in the call decides which list is returned, whatever the
        /// instance.
        /// </summary>
        private static List<PMRegister> inputRegisters;

        /// <summary>
        /// The base gets the trimmed text, but the channel names below use the text as passed: " M1
        /// " gives Text "M1" and nameCh1 " M1 _Ch1".
        /// </summary>
        public DevNode4(string text, string description) : base(text.Trim(), description)
        {
            // Runs after the base constructor, replacing its "PM-2133" default.
            this.Type = "PM-2134";

            if (!string.IsNullOrEmpty(text))
            {
                this.nameCh1 = text + "_Ch1";
                this.nameCh2 = text + "_Ch2";
                this.nameCh3 = text + "_Ch3";
                this.nameCh4 = text + "_Ch4";
            }
            else
            {
                // Reached only for an empty string: a null text has already thrown in the Trim
                // call, and whitespace-only text takes the branch above.
                this.nameCh1 = string.Empty;
                this.nameCh2 = string.Empty;
                this.nameCh3 = string.Empty;
                this.nameCh4 = string.Empty;
            }
        }

        /// <summary>
        /// Same lazy build-once pattern as the base list, with nine entries per channel in the base
        /// order, so channel n's voltage is at index (n-1)*9: V_3 is at 18.
        /// </summary>
        public static List<PMRegister> InputRegisters
        {
            get
            {
                if (inputRegisters == null)
                {
                    inputRegisters = new List<PMRegister>();

                    inputRegisters.Add(new FloatPMRegister("V_1", "Volt"));
                    inputRegisters.Add(new FloatPMRegister("I_1", "Amp"));
                    inputRegisters.Add(new FloatPMRegister("kW_1", "kW"));
                    inputRegisters.Add(new FloatPMRegister("kvar_1", "kvar"));
                    inputRegisters.Add(new FloatPMRegister("kVA_1", "kVA"));
                    inputRegisters.Add(new FloatPMRegister("PF_1", ""));
                    // Every channel group repeats the names kWh_tot, kvarh_tot and kVAh_tot, so
                    // the list holds four entries with each of these names, and only their
                    // position tells them apart.
                    inputRegisters.Add(new FloatPMRegister("kWh_tot", ""));
                    inputRegisters.Add(new FloatPMRegister("kvarh_tot", ""));
                    inputRegisters.Add(new FloatPMRegister("kVAh_tot", ""));
                    
                    inputRegisters.Add(new FloatPMRegister("V_2", "Volt"));
                    inputRegisters.Add(new FloatPMRegister("I_2", "Amp"));
                    inputRegisters.Add(new FloatPMRegister("kW_2", "kW"));
                    inputRegisters.Add(new FloatPMRegister("kvar_2", "kvar"));
                    inputRegisters.Add(new FloatPMRegister("kVA_2", "kVA"));
                    inputRegisters.Add(new FloatPMRegister("PF_2", ""));
                    inputRegisters.Add(new FloatPMRegister("kWh_tot", ""));
                    inputRegisters.Add(new FloatPMRegister("kvarh_tot", ""));
                    inputRegisters.Add(new FloatPMRegister("kVAh_tot", ""));

                    inputRegisters.Add(new FloatPMRegister("V_3", "Volt"));
                    inputRegisters.Add(new FloatPMRegister("I_3", "Amp"));
                    inputRegisters.Add(new FloatPMRegister("kW_3", "kW"));
                    inputRegisters.Add(new FloatPMRegister("kvar_3", "kvar"));
                    inputRegisters.Add(new FloatPMRegister("kVA_3", "kVA"));
                    inputRegisters.Add(new FloatPMRegister("PF_3", ""));
                    inputRegisters.Add(new FloatPMRegister("kWh_tot", ""));
                    inputRegisters.Add(new FloatPMRegister("kvarh_tot", ""));
                    inputRegisters.Add(new FloatPMRegister("kVAh_tot", ""));

                    inputRegisters.Add(new FloatPMRegister("V_4", "Volt"));
                    inputRegisters.Add(new FloatPMRegister("I_4", "Amp"));
                    inputRegisters.Add(new FloatPMRegister("kW_4", "kW"));
                    inputRegisters.Add(new FloatPMRegister("kvar_4", "kvar"));
                    inputRegisters.Add(new FloatPMRegister("kVA_4", "kVA"));
                    inputRegisters.Add(new FloatPMRegister("PF_4", ""));
                    inputRegisters.Add(new FloatPMRegister("kWh_tot", ""));
                    inputRegisters.Add(new FloatPMRegister("kvarh_tot", ""));
                    inputRegisters.Add(new FloatPMRegister("kVAh_tot", ""));

                    // Both return paths hand back the same cached field.
                    return inputRegisters;
                }
                return inputRegisters;
            }
        }
    }

}
