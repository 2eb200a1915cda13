using System;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// What the 904x ACL action dialogs (AclActFwd, AclActVId, AclActPri, AclActCp) share: each
    /// builds the 32-bit action information field (AIF) of a template's action from its fields,
    /// laid out as an ACL action register in BinaryUtil.g_acl_action_field. GlobalAcl writes
    /// ReturnValue to the template's AIF when ReturnResult is set.
    /// </summary>
    public class AclActDialog : Window
    {
        private bool returnResult = false;
        private string returnValue = null;

        public bool ReturnResult
        {
            get { return returnResult; }
            set { returnResult = value; }
        }
        public string ReturnValue
        {
            get { return returnValue; }
            set { returnValue = value; }
        }

        /// <summary>
        /// Each box holds a decimal field value that must fit its bit range; the fields are
        /// shifted to their lowest bit and ORed into the AIF, returned as eight uppercase hex
        /// digits.
        /// </summary>
        protected void ReturnAif(TextBox[] boxes, string[] names, int[] msb, int[] lsb)
        {
            UInt32 aif = 0;
            for (int i = 0; i < boxes.Length; i++)
            {
                UInt32 val;
                if (!UInt32.TryParse(boxes[i].Text, out val))
                {
                    MessageBox.Show(names[i] + " Format error");
                    return;
                }
                int width = msb[i] - lsb[i] + 1;
                if (val > ((1u << width) - 1))
                {
                    MessageBox.Show(names[i] + " Out of Range");
                    return;
                }
                aif |= val << lsb[i];
            }
            returnValue = aif.ToString("X8");
            returnResult = true;
            Close();
        }
    }
}
