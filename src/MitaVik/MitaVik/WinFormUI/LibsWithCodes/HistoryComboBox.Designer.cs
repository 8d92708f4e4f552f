namespace MitaVik.WinFormUI.LibsWithCodes
{
    using System.Windows.Forms;
    using MitaVik.WinFormUI.Properties;
    using System.Linq;
    using System.Collections.Generic;
    using System;
    using MitaVik.Business;
    using App.Text;
    partial class HistoryComboBox
    {
        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.butBack = new System.Windows.Forms.Button();
            this.butForward = new System.Windows.Forms.Button();
            this.tbSearch = new System.Windows.Forms.ComboBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnSearchOption = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // butBack
            // 
            this.butBack.Image = global::MitaVik.WinFormUI.Properties.Resources.BackItem;
            this.butBack.Location = new System.Drawing.Point(4, 4);
            this.butBack.Name = EncodedStrings.GetString105();
            this.butBack.Size = new System.Drawing.Size(23, 23);
            this.butBack.TabIndex = 0;
            this.butBack.UseVisualStyleBackColor = true;
            // 
            // butForward
            // 
            this.butForward.Image = global::MitaVik.WinFormUI.Properties.Resources.ForwardItem;
            this.butForward.Location = new System.Drawing.Point(26, 4);
            this.butForward.Name = EncodedStrings.GetString106();
            this.butForward.Size = new System.Drawing.Size(23, 23);
            this.butForward.TabIndex = 1;
            this.butForward.UseVisualStyleBackColor = true;
            // 
            // tbSearch
            // 
            this.tbSearch.FormattingEnabled = true;
            this.tbSearch.Location = new System.Drawing.Point(50, 6);
            this.tbSearch.Name = EncodedStrings.GetString107();
            this.tbSearch.Size = new System.Drawing.Size(359, 20);
            this.tbSearch.TabIndex = 2;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(415, 4);
            this.btnSearch.Name = EncodedStrings.GetString108();
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 3;
            this.btnSearch.Text = EncodedStrings.GetString109();
            this.btnSearch.UseVisualStyleBackColor = true;
            // 
            // btnSearchOption
            // 
            this.btnSearchOption.Image = global::MitaVik.WinFormUI.Properties.Resources.SearchOptionItem;
            this.btnSearchOption.Location = new System.Drawing.Point(489, 4);
            this.btnSearchOption.Name = EncodedStrings.GetString110();
            this.btnSearchOption.Size = new System.Drawing.Size(23, 23);
            this.btnSearchOption.TabIndex = 4;
            this.btnSearchOption.UseVisualStyleBackColor = true;
            this.btnSearchOption.Click += new System.EventHandler(this.ShowSearchOptionDialog);
            // 
            // HistoryComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSearchOption);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.tbSearch);
            this.Controls.Add(this.butForward);
            this.Controls.Add(this.butBack);
            this.Name = EncodedStrings.GetString111();
            this.Size = new System.Drawing.Size(520, 31);
            this.ResumeLayout(false);

        }

        private void ShowSearchOptionDialog(object sender, EventArgs e)
        {
            using (var searchOption = new frmSearchOption())
            {
                searchOption.ShowDialog();
            }
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private const int maxItemCount = 20; //最多记录的项目数

        //单击搜索按钮时发生
        private EventHandler goSearch;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button butBack;
        private System.Windows.Forms.Button butForward;
        private System.Windows.Forms.ComboBox tbSearch;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnSearchOption;

        //存储搜索历史的下拉项的集合
        public List<string> DropDownItems
        {
            get
            {
                return this.tbSearch.Items.Cast<object>().Select(item => item.ToString()).Take(maxItemCount).ToList();
            }
            set
            {
                this.tbSearch.Items.Clear();
                foreach (var item in value)
                {
                    this.tbSearch.Items.Add(item);
                }
            }
        }

        //存储“后退”时返回的历史记录
        private Stack<string> backTrace = new Stack<string>(maxItemCount);

        //存储“前进”时返回的历史记录
        private Stack<string> forwardTrace = new Stack<string>(maxItemCount);

        //当前的搜索内容
        private string currentSearchText = string.Empty;
        #endregion
    }
}
