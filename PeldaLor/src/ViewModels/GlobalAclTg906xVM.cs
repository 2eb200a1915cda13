/*
 * Holds one template group's filter and action settings in a single wrapped model object and
 * exposes them as bindable properties. The constructor builds the model, stamps the group number,
 * then writes the defaults straight into the model. Most setters write through to the model and
 * then raise a change notification. Four lazily created commands set the drop, flow, mirror and
 * copy selections from the string form of a command parameter. Private helpers turn a marshalled
 * struct into bytes and check hex field text, and a public one maps action names to numeric codes.
 */
using PeldaLor.Models;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.DataType;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model for one filter template group. It wraps a GlobalAclTg906x holding 12 fields,
    /// their masks and the action settings.
    /// </summary>
    public class GlobalAclTg906xVM : ViewModelBase
    {
        /// <summary>
        /// Each command is created on the first read of its property and cached, so every binding
        /// that reads the property gets the same instance.
        /// </summary>
        private RelayCommandParam _inputDrop;
        private RelayCommandParam _inputFlow;
        private RelayCommandParam _inputMirror;
        private RelayCommandParam _inputCopy;

        /// <summary>
        /// The model is the only store behind every bound property. Assigning a new model through
        /// this auto-property raises no notification, so bound views keep their old values until
        /// something else notifies.
        /// </summary>
        public GlobalAclTg906x globalAclTg906x { get; set; }
        /// <summary>
        /// fieldMax sizes the model's arrays and the defaults loop, so both must agree with the 12
        /// template fields the dump writes.
        /// </summary>
        private int fieldMax = 12;

        /// <summary>
        /// The fieldMax initializer runs before this body, so the model is built with 12 slots
        /// before loadBuiltInConfig indexes them.
        /// </summary>
        public GlobalAclTg906xVM(int tgNumber)
        {
            globalAclTg906x = new GlobalAclTg906x(fieldMax);
            // tgNumber is set before the defaults are loaded, and loadBuiltInConfig leaves it
            // untouched.
            globalAclTg906x.tgNumber = tgNumber;
            // loadBuiltInConfig writes to the model rather than through the properties, so
            // construction raises no change notifications.
            loadBuiltInConfig(globalAclTg906x);
        }

        /// <summary>
        /// Every setter of this pattern passes the property's own name to RaisePropertyChanged. If
        /// a property is renamed, that string must be changed with it, or its bindings stop
        /// refreshing.
        /// </summary>
        public string SelectedPie
        {
            get { return globalAclTg906x.SelectedPie; }
            set { globalAclTg906x.SelectedPie = value; RaisePropertyChanged("SelectedPie"); }
        }
        public string SelectedDrop
        {
            get { return globalAclTg906x.SelectedDrop; }
            set { globalAclTg906x.SelectedDrop = value; RaisePropertyChanged("SelectedDrop"); }
        }
        public string SelectedFlow
        {
            get { return globalAclTg906x.SelectedFlow; }
            set { globalAclTg906x.SelectedFlow = value; RaisePropertyChanged("SelectedFlow"); }
        }
        public string SelectedMirror
        {
            get { return globalAclTg906x.SelectedMirror; }
            set { globalAclTg906x.SelectedMirror = value; RaisePropertyChanged("SelectedMirror"); }
        }
        public string SelectedCopy
        {
            get { return globalAclTg906x.SelectedCopy; }
            set { globalAclTg906x.SelectedCopy = value; RaisePropertyChanged("SelectedCopy"); }
        }
        public string InputAIF
        {
            get { return globalAclTg906x.InputAIF; }
            set { globalAclTg906x.InputAIF = value; RaisePropertyChanged("InputAIF"); }
        }
        public string InputAIF1
        {
            get { return globalAclTg906x.InputAIF1; }
            set { globalAclTg906x.InputAIF1 = value; RaisePropertyChanged("InputAIF1"); }
        }
        public string InputAIF2
        {
            get { return globalAclTg906x.InputAIF2; }
            set { globalAclTg906x.InputAIF2 = value; RaisePropertyChanged("InputAIF2"); }
        }
        public bool Policer
        {
            get { return globalAclTg906x.Policer; }
            // Setting Policer also sets IsPolicerEnabled, so the policer input follows the
            // checkbox.
            set { globalAclTg906x.Policer = value; IsPolicerEnabled = value; RaisePropertyChanged("Policer"); }
        }

        /// <summary>
        /// The link runs one way: setting IsPolicerEnabled on its own leaves Policer as it was.
        /// </summary>
        public bool IsPolicerEnabled
        {
            get { return globalAclTg906x.IsPolicerEnabled; }
            set { globalAclTg906x.IsPolicerEnabled = value; RaisePropertyChanged("IsPolicerEnabled"); }
        }
        public string InputPolicerVal
        {
            get { return globalAclTg906x.InputPolicerVal; }
            set { globalAclTg906x.InputPolicerVal = value; RaisePropertyChanged("InputPolicerVal"); }
        }

        public norvolio906x_tool_acl_action SelectedAction
        {
            get { return globalAclTg906x.SelectedAction; }
            set { globalAclTg906x.SelectedAction = value; RaisePropertyChanged("SelectedAction"); }
        }
        public norvolio906x_tool_acl_action SelectedAction1
        {
            get { return globalAclTg906x.SelectedAction1; }
            set { globalAclTg906x.SelectedAction1 = value; RaisePropertyChanged("SelectedAction1"); }
        }
        public norvolio906x_tool_acl_action SelectedAction2
        {
            get { return globalAclTg906x.SelectedAction2; }
            set { globalAclTg906x.SelectedAction2 = value; RaisePropertyChanged("SelectedAction2"); }
        }
        public privevio_906x_filter_field_type_e[] SelectedFltr
        {
            get { return globalAclTg906x.SelectedFltr; }
            // The SelectedFltr and IsFltrEnabled setters raise no change notification. The dump
            // raises an empty-name notification after writing the array elements.
            set { globalAclTg906x.SelectedFltr = value; }
        }
        /// <summary>
        /// Only replacing the whole array notifies. Writing an element into the array the getter
        /// returns changes the model silently.
        /// </summary>
        public string[] InputField
        {
            get { return globalAclTg906x.InputField; }
            set { globalAclTg906x.InputField = value; RaisePropertyChanged("InputField"); }
        }
        public string[] InputMask
        {
            get { return globalAclTg906x.InputMask; }
            set { globalAclTg906x.InputMask = value; RaisePropertyChanged("InputMask"); }
        }
        public bool[] IsFltrEnabled
        {
            get { return globalAclTg906x.IsFltrEnabled; }
            set { globalAclTg906x.IsFltrEnabled = value; }
        }
        /// <summary>
        /// Derived on every read and raises no notification of its own, so bindings see a change in
        /// NotBinaryMode only when something notifies for IsBinaryMode.
        /// </summary>
        public bool IsBinaryMode { get { return !NotBinaryMode; } }

        public string DisplayedAction
        {
            get { return globalAclTg906x.DisplayedAction; }
            set { globalAclTg906x.DisplayedAction = value; RaisePropertyChanged("DisplayedAction"); }
        }
        public string DisplayedAction1
        {
            get { return globalAclTg906x.DisplayedAction1; }
            set { globalAclTg906x.DisplayedAction1 = value; RaisePropertyChanged("DisplayedAction1"); }
        }
        public string DisplayedAction2
        {
            get { return globalAclTg906x.DisplayedAction2; }
            set { globalAclTg906x.DisplayedAction2 = value; RaisePropertyChanged("DisplayedAction2"); }
        }
        public string[] DisplayedFltr
        {
            get { return globalAclTg906x.DisplayedFltr; }
            set { globalAclTg906x.DisplayedFltr = value; RaisePropertyChanged("DisplayedFltr"); }
        }

        public ICommand InputDrop
        {
            get
            {
                // Lazy creation means the lambda captures this instance, so the command always
                // updates this group's model.
                if (_inputDrop == null)
                    _inputDrop = new RelayCommandParam(param => inputDrop(param));
                return _inputDrop;
            }
        }
        public void inputDrop(object paramChip)
        {
            // Convert.ToString of a null parameter gives an empty string, so SelectedDrop becomes
            // "" rather than null. A parameter of "Bypass" sets SelectedDrop to "Bypass" and
            // notifies.
            SelectedDrop = Convert.ToString(paramChip);
        }
        public ICommand InputFlow
        {
            get
            {
                if (_inputFlow == null)
                    _inputFlow = new RelayCommandParam(param => inputFlow(param));
                return _inputFlow;
            }
        }
        public void inputFlow(object paramChip)
        {
            // Same conversion as inputDrop, so the bound selection text is exactly the parameter's
            // string form.
            SelectedFlow = Convert.ToString(paramChip);
        }
        public ICommand InputMirror
        {
            get
            {
                if (_inputMirror == null)
                    _inputMirror = new RelayCommandParam(param => inputMirror(param));
                return _inputMirror;
            }
        }
        public void inputMirror(object paramChip)
        {
            // A null parameter also gives an empty mirror selection here.
            SelectedMirror = Convert.ToString(paramChip);
        }
        public ICommand InputCopy
        {
            get
            {
                if (_inputCopy == null)
                    _inputCopy = new RelayCommandParam(param => inputCopy(param));
                return _inputCopy;
            }
        }
        public void inputCopy(object paramChip)
        {
            // The copy selection follows the same rules as the other three commands.
            SelectedCopy = Convert.ToString(paramChip);
        }

        /// <summary>
        /// Resets all 12 fields to unset, with "0000" as value and mask, and puts the action
        /// settings in their display defaults.
        /// </summary>
        private void loadBuiltInConfig(GlobalAclTg906x globalAclTg906x)
        {
            // Runs for indices 0 to fieldMax - 1, so the model's arrays must have at least
            // fieldMax elements or this throws IndexOutOfRangeException.
            for (int i = 0; i < fieldMax; i++)
            {
                globalAclTg906x.SelectedFltr[i] = privevio_906x_filter_field_type_e.FILTER_FIELD_UNSET;
                // "--" is the display text for an unset field, kept beside FILTER_FIELD_UNSET at
                // the same index.
                globalAclTg906x.DisplayedFltr[i] = "--";
                globalAclTg906x.InputField[i] = "0000";
                globalAclTg906x.InputMask[i] = "0000";
            }
            #region Basic Config
            globalAclTg906x.SelectedPie = "PIE Entry";

            #endregion
            #region Action Config
            // Policer and IsPolicerEnabled are both set here because writing the model directly
            // skips the Policer setter that would otherwise keep them together.
            globalAclTg906x.Policer = false;
            globalAclTg906x.IsPolicerEnabled = false;
            globalAclTg906x.InputAIF = "00000000";
            globalAclTg906x.InputAIF1 = "00000000";
            globalAclTg906x.InputAIF2 = "00000000";
            globalAclTg906x.InputPolicerVal = "00000";
            // SelectedAction is reset here, while the three DisplayedAction labels below all start
            // with the same "Action" text.
            globalAclTg906x.SelectedAction = norvolio906x_tool_acl_action.TOOL_ACL_ACTION_NONE;
            globalAclTg906x.DisplayedAction = "Action";
            globalAclTg906x.DisplayedAction1 = "Action";
            globalAclTg906x.DisplayedAction2 = "Action";
            globalAclTg906x.SelectedDrop = "Bypass";
            globalAclTg906x.SelectedFlow = "Flow 0";
            globalAclTg906x.SelectedMirror = "None";
            globalAclTg906x.SelectedCopy = "None";
            #endregion
        }
        /// <summary>
        /// Copies the struct's marshalled layout into a byte array. The pointer is freed right
        /// after the copy.
        /// </summary>
        private byte[] getBytes(norvolio906x_tblAsic_templParam_t str)
        {
            // Marshal.SizeOf gives the unmanaged layout size, including any padding from the
            // struct's layout, and not the managed size.
            int size = Marshal.SizeOf(str);
            byte[] arr = new byte[size];

            IntPtr ptr = Marshal.AllocHGlobal(size);
            // fDeleteOld is true although the buffer is freshly allocated and uninitialised.
            Marshal.StructureToPtr(str, ptr, true);
            // The whole marshalled block is copied, so the array length always equals the
            // marshalled size.
            Marshal.Copy(ptr, arr, 0, size);
            Marshal.FreeHGlobal(ptr);
            return arr;
        }
        private bool isFieldFormatCorrect(string hexStr)
        {
            // Accepts 1 to 4 hex digits only, so an empty string or a 0x prefix is rejected.
            Regex regex = new Regex(@"^([0-9a-fA-F]{1,4})$");
            // Example: "1aF" and "FFFF" match, while "12345", "0x12" and " 12" do not. A null
            // string makes IsMatch throw ArgumentNullException.
            if (!regex.IsMatch(hexStr))
                return false;
            return true;
        }
        /// <summary>
        /// Maps display action names to the binary codes 0 to 6. These names must match the strings
        /// produced by actionConverter.
        /// </summary>
        public ushort actionToBinVal(string action)
        {
            // The switch compares strings by exact, case-sensitive match. Example: "Copy" returns
            // 3.
            switch (action)
            {
                case "Drop":
                    return 1;
                case "Forward":
                    return 2;
                case "Copy":
                    return 3;
                case "VID Remark":
                    return 4;
                case "PRI Remark":
                    return 5;
                case "Flow 1":
                    return 6;
                // Any other text, such as "drop" or "None", and a null string all fall through to
                // 0.
                default: // None
                    return 0;
            }
        }
    }
}
