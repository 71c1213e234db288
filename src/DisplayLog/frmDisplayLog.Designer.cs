using Fennoro.Components.Graphing;

namespace DisplayLog
{
    partial class frmDisplayLog
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            GraphPermissions.GraphUserPermissions graphTransparentPermissions1 = new GraphPermissions.GraphUserPermissions();
            GraphPermissions.ReadOnlyPermissions graphReadOnlyPermissions1 = new GraphPermissions.ReadOnlyPermissions();
            GraphPermissions.ReadOnlyPermissions interactionReadOnlyPermissions1 = new GraphPermissions.ReadOnlyPermissions();
            GraphPermissions.KeyPermissions keyTransparentPermissions1 = new GraphPermissions.KeyPermissions();
            GraphPermissions.GridPermissions labelTransparentPermissions1 = new GraphPermissions.GridPermissions();
            GraphPermissions.ReadWritePermissions nullOriginSelectorReadWritePermissions1 = new GraphPermissions.ReadWritePermissions();
            GraphPermissions.ReadOnlyPermissions ledgendReadOnlyPermissions1 = new GraphPermissions.ReadOnlyPermissions();
            GraphPermissions.ReadOnlyPermissions contentsMenuReadOnlyPermissions1 = new GraphPermissions.ReadOnlyPermissions();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDisplayLog));
            this.graphPane1 = new Fennoro.Components.Graphing.StackedLineGraph();
            this.lblMin = new System.Windows.Forms.Label();
            this.lblSecMin = new System.Windows.Forms.Label();
            this.btnPage = new System.Windows.Forms.Button();
            this.btnAutoscale = new System.Windows.Forms.Button();
            this.lblWindow = new System.Windows.Forms.Label();
            this.lblMax = new System.Windows.Forms.Label();
            this.errorTable = new System.Windows.Forms.TableLayoutPanel();
            this.labelNORD = new System.Windows.Forms.Label();
            this.lblNORD = new System.Windows.Forms.Label();
            this.btnViewPort = new System.Windows.Forms.Button();
            this.errorTable.SuspendLayout();
            this.SuspendLayout();
            this.graphPane1.SecondaryAxis.CustomFormatter = null;
            this.graphPane1.SecondaryAxis.Exponent = 0;
            this.graphPane1.SecondaryAxis.ExponentIsAuto = true;
            this.graphPane1.SecondaryAxis.ForeColor = System.Drawing.SystemColors.ControlText;
            this.graphPane1.SecondaryAxis.Max = 10F;
            this.graphPane1.SecondaryAxis.Min = 0F;
            this.graphPane1.SecondaryAxis.Precision = 0;
            this.graphPane1.SecondaryAxis.Text = "";
            this.graphPane1.SecondaryAxis.UnitText = "";
            this.graphPane1.SecondaryAxis.UsesAutoPrecision = true;
            this.graphPane1.SecondaryAxis.Visible = false;
            // 
            // graphPane1
            // 
            this.graphPane1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.graphPane1.AnnotationsVisible = true;
            this.graphPane1.DrawAltOffset = new System.Drawing.SizeF(0F, 0F);
            this.graphPane1.SetDrawHandler(null);
            this.graphPane1.DrawOffsetOverride = false;
            this.graphPane1.DrawPriOffset = new System.Drawing.SizeF(0F, 0F);
            this.graphPane1.ElevationMode = false;
            this.graphPane1.FrameVisible = true;
            this.graphPane1.GraphBackColor = System.Drawing.Color.White;
            this.graphPane1.GridColor = System.Drawing.Color.DarkGray;
            this.graphPane1.GridVisible = true;
            this.graphPane1.GridXSpacing = -1F;
            this.graphPane1.GridYSpacing = -1F;
            this.graphPane1.IntraMargin = 1F;
            this.graphPane1.IsCrossSectGraph = false;
            this.graphPane1.IsOverlayGraph = false;
            this.graphPane1.Location = new System.Drawing.Point(343, 12);
            this.graphPane1.Logarithmic = false;
            this.graphPane1.MouseMode = Fennoro.Components.Graphing.GraphMouseMode.Normal;
            this.graphPane1.Name = "graphPane1";
            this.graphPane1.Size = new System.Drawing.Size(672, 475);
            this.graphPane1.TabIndex = 0;
            this.graphPane1.Text = "graphPane1";
            graphTransparentPermissions1.SetGraph(graphReadOnlyPermissions1);
            graphTransparentPermissions1.SetInteraction(interactionReadOnlyPermissions1);
            graphTransparentPermissions1.SetKey(keyTransparentPermissions1);
            graphTransparentPermissions1.Grid = labelTransparentPermissions1;
            graphTransparentPermissions1.SetNullOriginSelector(nullOriginSelectorReadWritePermissions1);
            graphTransparentPermissions1.SetLedgend(ledgendReadOnlyPermissions1);
            graphTransparentPermissions1.SetContentsMenu(contentsMenuReadOnlyPermissions1);
            this.graphPane1.UserPermissions = graphTransparentPermissions1;
            this.graphPane1.UsesAutoMargins = false;
            this.graphPane1.ViewportNavigationVisible = true;
            this.graphPane1.PrimaryAxis.CustomFormatter = null;
            this.graphPane1.PrimaryAxis.Exponent = 0;
            this.graphPane1.PrimaryAxis.ExponentIsAuto = true;
            this.graphPane1.PrimaryAxis.ForeColor = System.Drawing.SystemColors.ControlText;
            this.graphPane1.PrimaryAxis.Max = 10F;
            this.graphPane1.PrimaryAxis.Min = 0F;
            this.graphPane1.PrimaryAxis.Precision = 0;
            this.graphPane1.PrimaryAxis.Text = "";
            this.graphPane1.PrimaryAxis.UnitText = "";
            this.graphPane1.PrimaryAxis.UsesAutoPrecision = true;
            this.graphPane1.PrimaryAxis.Visible = true;
            this.graphPane1.XAxisVertical = false;
            // 
            // lblMin
            // 
            this.lblMin.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMin.AutoSize = true;
            this.lblMin.Font = new System.Drawing.Font(StringTable.Default.Get(59272), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMin.Location = new System.Drawing.Point(3, 0);
            this.lblMin.Name = StringTable.Default.Get(59316);
            this.lblMin.Size = new System.Drawing.Size(71, 29);
            this.lblMin.TabIndex = 1;
            this.lblMin.Text = StringTable.Default.Get(59340);
            this.lblMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSecMin
            // 
            this.lblSecMin.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSecMin.Font = new System.Drawing.Font(StringTable.Default.Get(59356), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSecMin.Location = new System.Drawing.Point(80, 0);
            this.lblSecMin.Name = StringTable.Default.Get(59400);
            this.lblSecMin.Size = new System.Drawing.Size(158, 29);
            this.lblSecMin.TabIndex = 2;
            this.lblSecMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnPage
            // 
            this.btnPage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPage.Font = new System.Drawing.Font(StringTable.Default.Get(59422), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPage.Location = new System.Drawing.Point(244, 3);
            this.btnPage.Name = StringTable.Default.Get(59466);
            this.btnPage.Size = new System.Drawing.Size(78, 23);
            this.btnPage.TabIndex = 3;
            this.btnPage.Text = StringTable.Default.Get(59492);
            this.btnPage.UseVisualStyleBackColor = true;
            this.btnPage.Click += new System.EventHandler(this.btnPage_Click);
            // 
            // btnAutoscale
            // 
            this.btnAutoscale.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAutoscale.Font = new System.Drawing.Font(StringTable.Default.Get(59514), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAutoscale.Location = new System.Drawing.Point(244, 40);
            this.btnAutoscale.Name = StringTable.Default.Get(59558);
            this.btnAutoscale.Size = new System.Drawing.Size(78, 23);
            this.btnAutoscale.TabIndex = 6;
            this.btnAutoscale.Text = StringTable.Default.Get(59584);
            this.btnAutoscale.UseVisualStyleBackColor = true;
            // 
            // lblWindow
            // 
            this.lblWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWindow.AutoSize = true;
            this.lblWindow.Font = new System.Drawing.Font(StringTable.Default.Get(59606), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWindow.Location = new System.Drawing.Point(80, 37);
            this.lblWindow.Name = StringTable.Default.Get(59650);
            this.lblWindow.Size = new System.Drawing.Size(158, 29);
            this.lblWindow.TabIndex = 5;
            this.lblWindow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMax
            // 
            this.lblMax.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMax.AutoSize = true;
            this.lblMax.Font = new System.Drawing.Font(StringTable.Default.Get(59672), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMax.Location = new System.Drawing.Point(3, 37);
            this.lblMax.Name = StringTable.Default.Get(59716);
            this.lblMax.Size = new System.Drawing.Size(71, 29);
            this.lblMax.TabIndex = 4;
            this.lblMax.Text = StringTable.Default.Get(59740);
            this.lblMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // errorTable
            // 
            this.errorTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.errorTable.ColumnCount = 3;
            this.errorTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.errorTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.errorTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.errorTable.Controls.Add(this.btnViewPort, 2, 4);
            this.errorTable.Controls.Add(this.lblNORD, 1, 4);
            this.errorTable.Controls.Add(this.lblSecMin, 1, 0);
            this.errorTable.Controls.Add(this.lblMin, 0, 0);
            this.errorTable.Controls.Add(this.btnPage, 2, 0);
            this.errorTable.Controls.Add(this.lblMax, 0, 2);
            this.errorTable.Controls.Add(this.lblWindow, 1, 2);
            this.errorTable.Controls.Add(this.btnAutoscale, 2, 2);
            this.errorTable.Controls.Add(this.labelNORD, 0, 4);
            this.errorTable.Location = new System.Drawing.Point(12, 12);
            this.errorTable.Name = StringTable.Default.Get(59756);
            this.errorTable.RowCount = 8;
            this.errorTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.errorTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.errorTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.errorTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.errorTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.errorTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.errorTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.errorTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.errorTable.Size = new System.Drawing.Size(325, 475);
            this.errorTable.TabIndex = 7;
            // 
            // labelNORD
            // 
            this.labelNORD.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNORD.AutoSize = true;
            this.labelNORD.Font = new System.Drawing.Font(StringTable.Default.Get(59794), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNORD.Location = new System.Drawing.Point(3, 74);
            this.labelNORD.Name = StringTable.Default.Get(59838);
            this.labelNORD.Size = new System.Drawing.Size(71, 29);
            this.labelNORD.TabIndex = 7;
            this.labelNORD.Text = StringTable.Default.Get(59866);
            this.labelNORD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNORD
            // 
            this.lblNORD.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNORD.AutoSize = true;
            this.lblNORD.Font = new System.Drawing.Font(StringTable.Default.Get(59884), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNORD.Location = new System.Drawing.Point(80, 74);
            this.lblNORD.Name = StringTable.Default.Get(59928);
            this.lblNORD.Size = new System.Drawing.Size(158, 29);
            this.lblNORD.TabIndex = 8;
            this.lblNORD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnViewPort
            // 
            this.btnViewPort.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewPort.Font = new System.Drawing.Font(StringTable.Default.Get(59954), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewPort.Location = new System.Drawing.Point(244, 77);
            this.btnViewPort.Name = StringTable.Default.Get(59998);
            this.btnViewPort.Size = new System.Drawing.Size(78, 23);
            this.btnViewPort.TabIndex = 9;
            this.btnViewPort.Text = StringTable.Default.Get(60028);
            this.btnViewPort.UseVisualStyleBackColor = true;
            // 
            // frmDisplayLog
            // 
            this.ClientSize = new System.Drawing.Size(1027, 499);
            this.Controls.Add(this.errorTable);
            this.Controls.Add(this.graphPane1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.Default.Get(60050))));
            this.Name = StringTable.Default.Get(60074);
            this.errorTable.ResumeLayout(false);
            this.errorTable.PerformLayout();
            this.ResumeLayout(false);
        }
  
        private System.Windows.Forms.Label lblMin;
        private System.Windows.Forms.Label lblSecMin;
        private System.Windows.Forms.Button btnPage;
        private System.Windows.Forms.Button btnAutoscale;
        private System.Windows.Forms.Label lblWindow;
        private System.Windows.Forms.Label lblMax;
        private System.Windows.Forms.TableLayoutPanel errorTable;
        private System.Windows.Forms.Button btnViewPort;
        private System.Windows.Forms.Label lblNORD;
        private System.Windows.Forms.Label labelNORD;
        private Fennoro.Components.Graphing.StackedLineGraph graphPane1;
    }
    

}
