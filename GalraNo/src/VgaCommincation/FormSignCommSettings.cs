/*
 * Dialog that edits a ControllerInfo: the constructor copies its values into the form's inputs and
 * the connection-mode control, and OK writes every input back onto the held instance before
 * closing with DialogResult.OK. Cancel closes with DialogResult.Cancel and writes no inputs back.
 * Test opens a command dialog with the IP and port currently entered, and on a reply updates the
 * held instance's sign info at once. The ControllerInfo property returns that held instance.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;

namespace GalraNo.VgaCommincation
{
    public class FormSignCommSettings : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Instance given to the constructor. OK and Test both write into it, and the
        /// ControllerInfo property returns it.
        /// </summary>
        private ControllerInfo myInfo;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXPhoneExt;
        private DevComponents.DotNetBar.LabelX labelX17;
        private DevComponents.DotNetBar.Controls.MaskedTextBoxAdv maskedTextBoxAdvPhoneNum;
        private DevComponents.DotNetBar.LabelX labelX16;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXDescription;
        private DevComponents.DotNetBar.LabelX labelX15;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXAddr;
        private DevComponents.DotNetBar.LabelX labelX14;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXName;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.ButtonX buttonXOk;
        private DevComponents.DotNetBar.ButtonX buttonXCancel;
        private DevComponents.DotNetBar.ButtonX buttonXTest;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.Editors.IntegerInput integerInputH;
        private DevComponents.Editors.IntegerInput integerInputW;
        private DevComponents.Editors.IntegerInput integerInputY;
        private DevComponents.Editors.IntegerInput integerInputX;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelXSignComm;
        private DevComponents.DotNetBar.LabelX labelX6;
        private UserControlConnectionMode userControlConnectionMode1;

        public ControllerInfo ControllerInfo
        {
            get { return myInfo; }
        }
        System.ComponentModel.IContainer components = null;

        public FormSignCommSettings(ControllerInfo info)
        {
            // InitializeComponent must run first, because the controls filled in below are created
            // there.
            InitializeComponent();
            myInfo = info;
            textBoxXAddr.Text = myInfo.Address;
            textBoxXDescription.Text = myInfo.Description;
            textBoxXName.Text = myInfo.Name;
            textBoxXPhoneExt.Text = myInfo.PhoneExt;
            
            integerInputX.Value = myInfo.Position.X;
            integerInputY.Value = myInfo.Position.Y;
            // Size is held as a Point whose X is the width and whose Y is the height, so it maps
            // onto the W and H inputs.
            integerInputW.Value = myInfo.Size.X;
            integerInputH.Value = myInfo.Size.Y;
            
            // The mask is "(999) 000-0000" with IncludeLiterals, so the Text read back on OK keeps
            // the parentheses, space and dash.
            maskedTextBoxAdvPhoneNum.Text = myInfo.PhoneNum;

            userControlConnectionMode1.IPAddr = myInfo.IPAddr;
            userControlConnectionMode1.Port = myInfo.Port;
            userControlConnectionMode1.FTPServer = myInfo.FTPServer;
            userControlConnectionMode1.FTPUsername = myInfo.FTPUsername;
            userControlConnectionMode1.FTPPassword = myInfo.FTPPassword;
            userControlConnectionMode1.FTPSignName = myInfo.FTPSignName;
            userControlConnectionMode1.FTPTargetDir = myInfo.FTPTargetDir;
        }

        private void buttonXOk_Click(object sender, EventArgs e)
        {
            // The result is set before the values are copied back, so a caller that checks for OK
            // sees every input already stored.
            DialogResult = DialogResult.OK;

            myInfo.Address = textBoxXAddr.Text;
            myInfo.Description = textBoxXDescription.Text;
            myInfo.IPAddr = userControlConnectionMode1.IPAddr;
            myInfo.Port = userControlConnectionMode1.Port;
            myInfo.FTPServer = userControlConnectionMode1.FTPServer;
            myInfo.FTPUsername = userControlConnectionMode1.FTPUsername;
            myInfo.FTPPassword = userControlConnectionMode1.FTPPassword;
            myInfo.FTPSignName = userControlConnectionMode1.FTPSignName;
            myInfo.FTPTargetDir = userControlConnectionMode1.FTPTargetDir;
            myInfo.Name = textBoxXName.Text;
            myInfo.PhoneExt = textBoxXPhoneExt.Text;
            myInfo.PhoneNum = maskedTextBoxAdvPhoneNum.Text;
            // Position and Size are rebuilt from the four integer inputs, each bounded to 0..65535
            // by its designer settings.
            myInfo.Position = new System.Drawing.Point(integerInputX.Value, integerInputY.Value);
            myInfo.Size = new System.Drawing.Point(integerInputW.Value, integerInputH.Value);

            this.Close();
            
        }

        private void buttonXCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void buttonXTest_Click(object sender, EventArgs e)
        {
            // The test uses the IP and port typed in the connection control, not the ones stored
            // in myInfo, so an address can be tried before OK saves it.
            FormCommand dlg = new FormCommand(userControlConnectionMode1.IPAddr, userControlConnectionMode1.Port);
            dlg.SendReceiveSignInfo();
            dlg.ShowDialog();
            // A null VgaInfo after the command dialog closes counts as a failed test.
            if (dlg.VgaInfo == null)
            {
                labelXSignComm.Text = "Failed";
            }
            else
            {
                // This change is applied to myInfo right away, so it stays even if the user then
                // presses Cancel.
                myInfo.UpdateSignInfo(dlg.VgaInfo);
                labelXSignComm.Text = "Success";
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here. The base class disposes the child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the designer layout. The W and H inputs start at 96 and 48, but the constructor
        /// overwrites both values. The BeginInit and EndInit pairs on the integer inputs bracket
        /// their configuration.
        /// </summary>
        private void InitializeComponent()
        {
            groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            userControlConnectionMode1 = new GalraNo.VgaCommincation.UserControlConnectionMode();
            labelXSignComm = new DevComponents.DotNetBar.LabelX();
            buttonXTest = new DevComponents.DotNetBar.ButtonX();
            labelX6 = new DevComponents.DotNetBar.LabelX();
            labelX5 = new DevComponents.DotNetBar.LabelX();
            labelX4 = new DevComponents.DotNetBar.LabelX();
            labelX3 = new DevComponents.DotNetBar.LabelX();
            labelX2 = new DevComponents.DotNetBar.LabelX();
            integerInputH = new DevComponents.Editors.IntegerInput();
            integerInputW = new DevComponents.Editors.IntegerInput();
            integerInputY = new DevComponents.Editors.IntegerInput();
            integerInputX = new DevComponents.Editors.IntegerInput();
            labelX1 = new DevComponents.DotNetBar.LabelX();
            textBoxXPhoneExt = new DevComponents.DotNetBar.Controls.TextBoxX();
            labelX17 = new DevComponents.DotNetBar.LabelX();
            maskedTextBoxAdvPhoneNum = new DevComponents.DotNetBar.Controls.MaskedTextBoxAdv();
            labelX16 = new DevComponents.DotNetBar.LabelX();
            textBoxXDescription = new DevComponents.DotNetBar.Controls.TextBoxX();
            labelX15 = new DevComponents.DotNetBar.LabelX();
            textBoxXAddr = new DevComponents.DotNetBar.Controls.TextBoxX();
            labelX14 = new DevComponents.DotNetBar.LabelX();
            textBoxXName = new DevComponents.DotNetBar.Controls.TextBoxX();
            labelX13 = new DevComponents.DotNetBar.LabelX();
            buttonXOk = new DevComponents.DotNetBar.ButtonX();
            buttonXCancel = new DevComponents.DotNetBar.ButtonX();
            groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)integerInputH).BeginInit();
            ((System.ComponentModel.ISupportInitialize)integerInputW).BeginInit();
            ((System.ComponentModel.ISupportInitialize)integerInputY).BeginInit();
            ((System.ComponentModel.ISupportInitialize)integerInputX).BeginInit();
            SuspendLayout();
            // 
            // groupPanel1
            // 
            groupPanel1.BackColor = System.Drawing.Color.Transparent;
            groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            groupPanel1.Controls.Add(userControlConnectionMode1);
            groupPanel1.Controls.Add(labelXSignComm);
            groupPanel1.Controls.Add(buttonXTest);
            groupPanel1.Controls.Add(labelX6);
            groupPanel1.Controls.Add(labelX5);
            groupPanel1.Controls.Add(labelX4);
            groupPanel1.Controls.Add(labelX3);
            groupPanel1.Controls.Add(labelX2);
            groupPanel1.Controls.Add(integerInputH);
            groupPanel1.Controls.Add(integerInputW);
            groupPanel1.Controls.Add(integerInputY);
            groupPanel1.Controls.Add(integerInputX);
            groupPanel1.Controls.Add(labelX1);
            groupPanel1.Controls.Add(textBoxXPhoneExt);
            groupPanel1.Controls.Add(labelX17);
            groupPanel1.Controls.Add(maskedTextBoxAdvPhoneNum);
            groupPanel1.Controls.Add(labelX16);
            groupPanel1.Controls.Add(textBoxXDescription);
            groupPanel1.Controls.Add(labelX15);
            groupPanel1.Controls.Add(textBoxXAddr);
            groupPanel1.Controls.Add(labelX14);
            groupPanel1.Controls.Add(textBoxXName);
            groupPanel1.Controls.Add(labelX13);
            groupPanel1.Location = new System.Drawing.Point(14, 12);
            groupPanel1.Name = "groupPanel1";
            groupPanel1.Size = new System.Drawing.Size(489, 346);
            groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            groupPanel1.Style.BackColorGradientAngle = 90;
            groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderBottomWidth = 1;
            groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderLeftWidth = 1;
            groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderRightWidth = 1;
            groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderTopWidth = 1;
            groupPanel1.Style.CornerDiameter = 4;
            groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel1.TabIndex = 3;
            groupPanel1.Text = "Connection Settings";
            // 
            // userControlConnectionMode1
            // 
            userControlConnectionMode1.FTPPassword = "";
            userControlConnectionMode1.FTPServer = "";
            userControlConnectionMode1.FTPSignName = "";
            userControlConnectionMode1.FTPTargetDir = "";
            userControlConnectionMode1.FTPUsername = "";
            userControlConnectionMode1.IPAddr = null;
            userControlConnectionMode1.Location = new System.Drawing.Point(237, 6);
            userControlConnectionMode1.Name = "userControlConnectionMode1";
            userControlConnectionMode1.Port = 0;
            userControlConnectionMode1.Size = new System.Drawing.Size(243, 216);
            userControlConnectionMode1.TabIndex = 27;
            // 
            // labelXSignComm
            // 
            labelXSignComm.AutoSize = true;
            labelXSignComm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelXSignComm.Location = new System.Drawing.Point(217, 296);
            labelXSignComm.Name = "labelXSignComm";
            labelXSignComm.Size = new System.Drawing.Size(48, 15);
            labelXSignComm.TabIndex = 26;
            labelXSignComm.Text = "Unknown";
            labelXSignComm.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // buttonXTest
            // 
            buttonXTest.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            buttonXTest.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonXTest.Location = new System.Drawing.Point(385, 289);
            buttonXTest.Name = "buttonXTest";
            buttonXTest.Size = new System.Drawing.Size(83, 29);
            buttonXTest.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            buttonXTest.TabIndex = 6;
            buttonXTest.Text = "Test";
            buttonXTest.Click += new System.EventHandler(buttonXTest_Click);
            // 
            // labelX6
            // 
            labelX6.AutoSize = true;
            labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX6.Location = new System.Drawing.Point(14, 272);
            labelX6.Name = "labelX6";
            labelX6.Size = new System.Drawing.Size(110, 15);
            labelX6.TabIndex = 25;
            labelX6.Text = "Sign Communication::";
            labelX6.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelX5
            // 
            labelX5.AutoSize = true;
            labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX5.Location = new System.Drawing.Point(335, 249);
            labelX5.Name = "labelX5";
            labelX5.Size = new System.Drawing.Size(13, 15);
            labelX5.TabIndex = 24;
            labelX5.Text = "H:";
            labelX5.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // labelX4
            // 
            labelX4.AutoSize = true;
            labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX4.Location = new System.Drawing.Point(243, 249);
            labelX4.Name = "labelX4";
            labelX4.Size = new System.Drawing.Size(16, 15);
            labelX4.TabIndex = 23;
            labelX4.Text = "W:";
            labelX4.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // labelX3
            // 
            labelX3.AutoSize = true;
            labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX3.Location = new System.Drawing.Point(154, 249);
            labelX3.Name = "labelX3";
            labelX3.Size = new System.Drawing.Size(13, 15);
            labelX3.TabIndex = 22;
            labelX3.Text = "Y:";
            labelX3.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // labelX2
            // 
            labelX2.AutoSize = true;
            labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX2.Location = new System.Drawing.Point(65, 249);
            labelX2.Name = "labelX2";
            labelX2.Size = new System.Drawing.Size(13, 15);
            labelX2.TabIndex = 21;
            labelX2.Text = "X:";
            labelX2.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // integerInputH
            // 
            integerInputH.BackgroundStyle.Class = "DateTimeInputBackground";
            integerInputH.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            integerInputH.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            integerInputH.Location = new System.Drawing.Point(354, 246);
            integerInputH.MaxValue = 65535;
            integerInputH.MinValue = 0;
            integerInputH.Name = "integerInputH";
            integerInputH.ShowUpDown = true;
            integerInputH.Size = new System.Drawing.Size(64, 20);
            integerInputH.TabIndex = 20;
            integerInputH.Value = 48;
            // 
            // integerInputW
            // 
            integerInputW.BackgroundStyle.Class = "DateTimeInputBackground";
            integerInputW.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            integerInputW.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            integerInputW.Location = new System.Drawing.Point(265, 246);
            integerInputW.MaxValue = 65535;
            integerInputW.MinValue = 0;
            integerInputW.Name = "integerInputW";
            integerInputW.ShowUpDown = true;
            integerInputW.Size = new System.Drawing.Size(64, 20);
            integerInputW.TabIndex = 19;
            integerInputW.Value = 96;
            // 
            // integerInputY
            // 
            integerInputY.BackgroundStyle.Class = "DateTimeInputBackground";
            integerInputY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            integerInputY.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            integerInputY.Location = new System.Drawing.Point(173, 246);
            integerInputY.MaxValue = 65535;
            integerInputY.MinValue = 0;
            integerInputY.Name = "integerInputY";
            integerInputY.ShowUpDown = true;
            integerInputY.Size = new System.Drawing.Size(64, 20);
            integerInputY.TabIndex = 18;
            // 
            // integerInputX
            // 
            integerInputX.BackgroundStyle.Class = "DateTimeInputBackground";
            integerInputX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            integerInputX.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            integerInputX.Location = new System.Drawing.Point(84, 246);
            integerInputX.MaxValue = 65535;
            integerInputX.MinValue = 0;
            integerInputX.Name = "integerInputX";
            integerInputX.ShowUpDown = true;
            integerInputX.Size = new System.Drawing.Size(64, 20);
            integerInputX.TabIndex = 17;
            // 
            // labelX1
            // 
            labelX1.AutoSize = true;
            labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX1.Location = new System.Drawing.Point(14, 225);
            labelX1.Name = "labelX1";
            labelX1.Size = new System.Drawing.Size(68, 15);
            labelX1.TabIndex = 16;
            labelX1.Text = "Display Area:";
            labelX1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // textBoxXPhoneExt
            // 
            textBoxXPhoneExt.Border.Class = "TextBoxBorder";
            textBoxXPhoneExt.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            textBoxXPhoneExt.Location = new System.Drawing.Point(196, 38);
            textBoxXPhoneExt.MaxLength = 3;
            textBoxXPhoneExt.Name = "textBoxXPhoneExt";
            textBoxXPhoneExt.Size = new System.Drawing.Size(27, 20);
            textBoxXPhoneExt.TabIndex = 15;
            // 
            // labelX17
            // 
            labelX17.AutoSize = true;
            labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX17.Location = new System.Drawing.Point(169, 41);
            labelX17.Name = "labelX17";
            labelX17.Size = new System.Drawing.Size(21, 15);
            labelX17.TabIndex = 14;
            labelX17.Text = "Ext:";
            labelX17.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // maskedTextBoxAdvPhoneNum
            // 
            maskedTextBoxAdvPhoneNum.BackgroundStyle.Class = "TextBoxBorder";
            maskedTextBoxAdvPhoneNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            maskedTextBoxAdvPhoneNum.ButtonClear.Visible = true;
            maskedTextBoxAdvPhoneNum.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.IncludeLiterals;
            maskedTextBoxAdvPhoneNum.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Default;
            maskedTextBoxAdvPhoneNum.Location = new System.Drawing.Point(88, 38);
            maskedTextBoxAdvPhoneNum.Mask = "(999) 000-0000";
            maskedTextBoxAdvPhoneNum.Name = "maskedTextBoxAdvPhoneNum";
            maskedTextBoxAdvPhoneNum.Size = new System.Drawing.Size(79, 20);
            maskedTextBoxAdvPhoneNum.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            maskedTextBoxAdvPhoneNum.TabIndex = 13;
            maskedTextBoxAdvPhoneNum.Text = "";
            maskedTextBoxAdvPhoneNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            maskedTextBoxAdvPhoneNum.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludeLiterals;
            // 
            // labelX16
            // 
            labelX16.AutoSize = true;
            labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX16.Location = new System.Drawing.Point(18, 42);
            labelX16.Name = "labelX16";
            labelX16.Size = new System.Drawing.Size(64, 15);
            labelX16.TabIndex = 12;
            labelX16.Text = "Phone Num:";
            labelX16.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // textBoxXDescription
            // 
            textBoxXDescription.Border.Class = "TextBoxBorder";
            textBoxXDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            textBoxXDescription.Location = new System.Drawing.Point(47, 162);
            textBoxXDescription.Multiline = true;
            textBoxXDescription.Name = "textBoxXDescription";
            textBoxXDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            textBoxXDescription.Size = new System.Drawing.Size(176, 51);
            textBoxXDescription.TabIndex = 11;
            // 
            // labelX15
            // 
            labelX15.AutoSize = true;
            labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX15.Location = new System.Drawing.Point(21, 141);
            labelX15.Name = "labelX15";
            labelX15.Size = new System.Drawing.Size(61, 15);
            labelX15.TabIndex = 10;
            labelX15.Text = "Description:";
            labelX15.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // textBoxXAddr
            // 
            textBoxXAddr.Border.Class = "TextBoxBorder";
            textBoxXAddr.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            textBoxXAddr.Location = new System.Drawing.Point(47, 84);
            textBoxXAddr.Multiline = true;
            textBoxXAddr.Name = "textBoxXAddr";
            textBoxXAddr.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            textBoxXAddr.Size = new System.Drawing.Size(176, 51);
            textBoxXAddr.TabIndex = 9;
            // 
            // labelX14
            // 
            labelX14.AutoSize = true;
            labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX14.Location = new System.Drawing.Point(36, 63);
            labelX14.Name = "labelX14";
            labelX14.Size = new System.Drawing.Size(46, 15);
            labelX14.TabIndex = 8;
            labelX14.Text = "Address:";
            labelX14.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // textBoxXName
            // 
            textBoxXName.Border.Class = "TextBoxBorder";
            textBoxXName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            textBoxXName.Location = new System.Drawing.Point(89, 13);
            textBoxXName.Name = "textBoxXName";
            textBoxXName.Size = new System.Drawing.Size(134, 20);
            textBoxXName.TabIndex = 7;
            // 
            // labelX13
            // 
            labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX13.Location = new System.Drawing.Point(7, 13);
            labelX13.Name = "labelX13";
            labelX13.Size = new System.Drawing.Size(75, 23);
            labelX13.TabIndex = 6;
            labelX13.Text = "Name:";
            labelX13.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // buttonXOk
            // 
            buttonXOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            buttonXOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonXOk.Location = new System.Drawing.Point(143, 367);
            buttonXOk.Name = "buttonXOk";
            buttonXOk.Size = new System.Drawing.Size(107, 29);
            buttonXOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            buttonXOk.TabIndex = 4;
            buttonXOk.Text = "OK";
            buttonXOk.Click += new System.EventHandler(buttonXOk_Click);
            // 
            // buttonXCancel
            // 
            buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonXCancel.Location = new System.Drawing.Point(266, 367);
            buttonXCancel.Name = "buttonXCancel";
            buttonXCancel.Size = new System.Drawing.Size(107, 29);
            buttonXCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            buttonXCancel.TabIndex = 5;
            buttonXCancel.Text = "Cancel";
            buttonXCancel.Click += new System.EventHandler(buttonXCancel_Click);
            // 
            // FormSignCommSettings
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(517, 403);
            Controls.Add(buttonXCancel);
            Controls.Add(buttonXOk);
            Controls.Add(groupPanel1);
            DoubleBuffered = true;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            Name = "FormSignCommSettings";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Sign Communication Settings";
            groupPanel1.ResumeLayout(false);
            groupPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)integerInputH).EndInit();
            ((System.ComponentModel.ISupportInitialize)integerInputW).EndInit();
            ((System.ComponentModel.ISupportInitialize)integerInputY).EndInit();
            ((System.ComponentModel.ISupportInitialize)integerInputX).EndInit();
            ResumeLayout(false);
        }
    }
}
