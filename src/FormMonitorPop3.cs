/*
 * Provides the form for adding or changing a Pop3Client monitor: it adds port, user id and
 * password boxes to the service tab and fills them from the edited object in change mode. The OK
 * handler validates the fields, creates a Pop3Client in add mode, copies all four values onto the
 * object and then calls the base handler. The Test button builds a separate Pop3Client from the
 * current host and the typed values and runs it with output callbacks. Exceptions in both handlers
 * are logged rather than rethrown.
 */
using System;
using System.Windows.Forms;
namespace Lanneria
{
    public class FormMonitorPop3 : FormMonitor
    {
        private Label labelPort;
        private TextBox textBoxPort;
        private Label labelUserId;
        private TextBox textBoxUserId;
        private Label labelPassword;
        private TextBox textBoxPassword;

        private System.ComponentModel.IContainer components = null;

        public FormMonitorPop3()
        {
            this.InitializeComponent();
            // The name box starts as "Pop3"; in change mode ShowFields replaces it with the
            // object's description.
            this.textBoxName.Text = "Pop3";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelPort = new Label();
            this.textBoxPort = new System.Windows.Forms.TextBox();
            this.labelUserId = new Label();
            this.textBoxUserId = new System.Windows.Forms.TextBox();
            this.labelPassword = new Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.tabPageService.SuspendLayout();
            this.tabPageService.Controls.Add(this.textBoxPassword);
            this.tabPageService.Controls.Add(this.labelPassword);
            this.tabPageService.Controls.Add(this.textBoxUserId);
            this.tabPageService.Controls.Add(this.labelUserId);
            this.tabPageService.Controls.Add(this.textBoxPort);
            this.tabPageService.Controls.Add(this.labelPort);
            this.tabPageService.Name = "tabPageService";
            this.tabPageService.Controls.SetChildIndex(this.textBoxName, 0);
            this.tabPageService.Controls.SetChildIndex(this.labelPort, 0);
            this.tabPageService.Controls.SetChildIndex(this.textBoxPort, 0);
            this.tabPageService.Controls.SetChildIndex(this.labelUserId, 0);
            this.tabPageService.Controls.SetChildIndex(this.textBoxUserId, 0);
            this.tabPageService.Controls.SetChildIndex(this.labelPassword, 0);
            this.tabPageService.Controls.SetChildIndex(this.textBoxPassword, 0);
            this.tabPageService.Controls.SetChildIndex(this.buttonTest, 0);
            this.tabPageService.Controls.SetChildIndex(this.richTextBoxOutput, 0);
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            this.labelPort.Location = new System.Drawing.Point(4, 36);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(60, 23);
            this.labelPort.TabIndex = 4;
            this.labelPort.Text = "Port :";
            this.textBoxPort.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxPort.Location = new System.Drawing.Point(88, 36);
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.Size = new System.Drawing.Size(192, 20);
            this.textBoxPort.TabIndex = 5;
            this.textBoxPort.Text = "110";

            this.textBoxPort.TextChanged += new System.EventHandler(textBoxPort_TextChanged);
            this.textBoxPort.MouseEnter += new System.EventHandler(textBoxPort_MouseEnter);
            this.textBoxPort.MouseLeave += new System.EventHandler(textBox_MouseLeave);
            this.labelUserId.Location = new System.Drawing.Point(4, 60);
            this.labelUserId.Name = "labelUserId";
            this.labelUserId.Size = new System.Drawing.Size(48, 23);
            this.labelUserId.TabIndex = 6;
            this.labelUserId.Text = "User id :";
            this.textBoxUserId.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxUserId.Location = new System.Drawing.Point(88, 60);
            this.textBoxUserId.Name = "textBoxUserId";
            this.textBoxUserId.Size = new System.Drawing.Size(192, 20);
            this.textBoxUserId.TabIndex = 7;
            this.textBoxUserId.Text = "";
            this.textBoxUserId.MouseEnter += new System.EventHandler(textBoxUserId_MouseEnter);
            this.textBoxUserId.MouseLeave += new System.EventHandler(textBox_MouseLeave);
            this.labelPassword.Location = new System.Drawing.Point(4, 84);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(60, 23);
            this.labelPassword.TabIndex = 8;
            this.labelPassword.Text = "Password :";
            this.textBoxPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxPassword.Location = new System.Drawing.Point(88, 84);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new System.Drawing.Size(192, 20);
            this.textBoxPassword.TabIndex = 9;
            this.textBoxPassword.Text = "";
            this.textBoxPassword.MouseEnter += new System.EventHandler(this.textBoxPassword_MouseEnter);
            this.textBoxPassword.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 417);
            base.Name = "FormMonitorPop3";
            this.Text = "Pop3";
            this.tabPageService.ResumeLayout(false);
        }

        public override void ShowFields()
        {
            /// 상위 클래스 참조
            base.ShowFields();
            // Only change mode reads from EditedObject; in other modes the boxes keep what they
            // already show, such as port "110".
            if (this.FormMode == FormExplainOkCancel.ModeChange)
            {
                this.textBoxPort.Text = ((Pop3Client)this.EditedObject).Port.ToString();
                this.textBoxName.Text = ((Pop3Client)this.EditedObject).GetDescription();
                this.textBoxUserId.Text = ((Pop3Client)this.EditedObject).UserId;
                this.textBoxPassword.Text = ((Pop3Client)this.EditedObject).Password;
            }
        }

        /// <summary>
        /// <c>TabPageService</c> 탭의 컨트롤들이 허용되는 값인지 검사한다.
        /// </summary>
        override protected bool ValidateFieldsAtServiceTab()
        {
            // Both validators run before combining, so the name box is still checked when the port
            // fails; writing the calls inside && would skip the second.
            var k1 = PortValidator.IsValidPort(this.textBoxPort);
            var k2 = NameValidator.ValidateNameBox(this.textBoxName);

            return k1 && k2;
        }

        public override void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The Convert.ToInt32 calls run only after this returns true; if one still throws,
                // the catch logs it and the base OK handler is skipped.
                if (ValidateFields())
                {
                    if (this.FormMode == FormExplainOkCancel.ModeAdd)
                    {
                        // A new client gets the next unique id; the assignments below then apply
                        // to new and existing objects alike.
                        this.EditedObject = new Pop3Client(
                            HostItem.Current,
                            NetworkService.NextUniqueId(),
                            Convert.ToInt32(this.textBoxPort.Text),
                            this.textBoxName.Text
                            );
                    }
                    ((Pop3Client)this.EditedObject).SetDescription(this.textBoxName.Text);
                    ((Pop3Client)this.EditedObject).Port = Convert.ToInt32(this.textBoxPort.Text);
                    ((Pop3Client)this.EditedObject).UserId = this.textBoxUserId.Text;
                    ((Pop3Client)this.EditedObject).Password = this.textBoxPassword.Text;

                    // Called last so the base handler sees the object with every edited value set.
                    base.buttonOk_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.LogError(ex);
            }

        }

        private void buttonTest_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.CanRunTest())
                {
                    // A separate client is built from the host's label text, so a test never
                    // changes EditedObject.
                    this.testService = new Pop3Client(
                        HostItem.Current.LabelText(),
                        Convert.ToInt32(this.textBoxPort.Text)
                        )
                    {
                        UserId = this.textBoxUserId.Text,
                        Password = this.textBoxPassword.Text
                    };

                    // The callbacks report connection status, sent messages, received data and the
                    // end of the test.
                    this.testService.Fire(
                        ShowConnectedStatus,
                        AppendSentMessage,
                        TestServiceCallbackDataReceived,
                        OnTestFinished
                        );
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Revalidates on every edit of the port box.
        /// </summary>
        private void textBoxPort_TextChanged(object sender, EventArgs e) => ValidateFields();

        private void textBoxPort_MouseEnter(object sender, EventArgs e) =>
            ShowExplanation("Port number of the Pop3 server. Default is 110.");

        private void textBoxUserId_MouseEnter(object sender, EventArgs e) =>
            ShowExplanation("User id required to login at the Pop3 server.");

        private void textBoxPassword_MouseEnter(object sender, EventArgs e) =>
            ShowExplanation("Password required to login at the Pop3 server.");
    }
}
