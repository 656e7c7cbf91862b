/*
 * Shows a small test form with one button that closes it and a context menu that opens where the
 * mouse is pressed; the other handlers are empty, apart from a debug log when something is
 * dropped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Net.Sockets;
using System.Threading;

namespace Lanneria
{
  /// <summary>
  /// Summary description for FormTest.
  /// </summary>
  public class FormTest : System.Windows.Forms.Form
  {
    /// <summary>
    /// Fixes the length of ReceiveBuffer when the form is created.
    /// </summary>
    public const int     BufferSize = 256;
    public System.Net.Sockets.Socket ClientSocket;
    public byte[] ReceiveBuffer = new byte[BufferSize];
    private System.Windows.Forms.Timer timer1;
    private System.Windows.Forms.Timer DragDetected;
    private System.Windows.Forms.ContextMenu ctxMenu;
    public System.Windows.Forms.MenuItem  TestMenuItem;
    private System.Windows.Forms.Button closeButton;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    public FormTest()
    {

      //
            // Required for Windows Form Designer support
            //
      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.DragDetected = new System.Windows.Forms.Timer(this.components);
      this.ctxMenu = new System.Windows.Forms.ContextMenu();
      this.TestMenuItem = new System.Windows.Forms.MenuItem();
      this.closeButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      //
      // closeButton
      //
      this.closeButton.BackColor = System.Drawing.SystemColors.Info;
      this.closeButton.Location = new System.Drawing.Point(16, 16);
      this.closeButton.Name = "closeButton";
      this.closeButton.TabIndex = 0;
      this.closeButton.Text = "button1";
      this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
      //
      // FormTest
      //
      this.AllowDrop = true;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(144, 93);
      this.Controls.Add(this.closeButton);
      this.Name = "FormTest";
      this.ShowInTaskbar = false;
      this.Text = "FormTest";
      this.Load += new System.EventHandler(this.FormTest_Load);
      this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormTest_DragDrop);
      this.DoubleClick += new System.EventHandler(this.FormTest_DoubleClick);
      this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormTest_MouseDown);
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      this.DragDetected.Tick += new System.EventHandler(this.DragDetected_Tick);
      this.ctxMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                            this.TestMenuItem});
      this.TestMenuItem.Index = 0;
      this.TestMenuItem.Text = "sdfsdf";
      this.TestMenuItem.Click += new System.EventHandler(this.menuActionCopy_Click);
      this.ResumeLayout(false);

    }
    #endregion

    private void FormTest_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
    {
      // Drops reach this handler because InitializeComponent sets AllowDrop.
      Logger.DebugInfo("DragDrop");
    }

    private void DragDetected_Tick(object sender, System.EventArgs e)
    {

    }

    private void FormTest_DoubleClick(object sender, System.EventArgs e)
    {
    }

    private void timer1_Tick(object sender, System.EventArgs e)
    {

    }

    private void menuActionCopy_Click(object sender, System.EventArgs e)
    {

    }

    private void FormTest_Load(object sender, System.EventArgs e)
    {

    }

    private void FormTest_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // Opens for any mouse button, not only the right one, at the press point in the form's
      // client coordinates.
      ctxMenu.Show( this, new Point(e.X, e.Y));
    }

    private void closeButton_Click(object sender, System.EventArgs e)
    {
      Close();
    }

  }
}
