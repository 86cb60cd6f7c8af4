using System;
using System.Windows.Forms;

namespace F210_
{

    public partial class frmSola : Form

    {
#region Struct bitmapName

        /// <summary>
        /// Six image names, one per combination of checked or unchecked with pass, fail or
        /// disabled; a picture box picks one name by its current state.
        /// </summary>
        public struct bitmapName
        {
            public string stateCheckPass;
            public string stateUncheckPass;
            public string stateCheckUnpass;
            public string stateUncheckUnpass;
            public string stateCheckDisable;
            public string stateUncheckDisable;

            /// <summary>
            /// Arguments map in order: check pass, uncheck pass, check fail, uncheck fail, check
            /// disable, uncheck disable.
            /// </summary>
            public bitmapName(string one, string two, string three, string four, string five, string six)
            {
                this.stateCheckPass = one;
                this.stateUncheckPass = two;
                this.stateCheckUnpass = three;
                this.stateUncheckUnpass = four;
                this.stateCheckDisable = five;
                this.stateUncheckDisable = six;
            }
        }

        #endregion
    }

    public class PicBoxInfo
    {
        // For show in report picture box
        public float loss1310, loss1550;
        public float reflact1310, reflact1550;
        public Boolean lossPass1310, lossPass1550;
        public Boolean reflactPass1310, reflactPass1550;

        /// <summary>
        /// Values start at zero and every flag starts as pass, so a reading never set shows as
        /// passing.
        /// </summary>
        public PicBoxInfo()
        {
            this.loss1310 = 0;
            this.loss1550 = 0;
            this.reflact1310 = 0;
            this.reflact1550 = 0;
            this.lossPass1310 = true;
            this.lossPass1550 = true;
            this.reflactPass1310 = true;
            this.reflactPass1550 = true;
        }
    }
}
