/*
 * Shows a dialog listing the search items from SearchItemDAL.GetAllSearchItems in a checked list,
 * ticking those stored as ticked. The display name comes from the current culture, and the
 * ItemCheck handler, hooked up in InitializeComponent, copies each tick change into the bound
 * model and saves it.
 */
namespace MitaVik.WinFormUI
{
    using MitaVik.Models;
    using MitaVik.SQLiteData;
    using MitaVik.WinFormUI.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// Lists the search items with their saved ticks; every tick change is written straight back to
    /// storage.
    /// </summary>
    public class frmSearchOption : Form
    {
        private const int openFromFolder = 1;
        private const int opFromRegistTable = 0;
        private IContainer components;
        private CheckedListBox clbSearchOption;

        public frmSearchOption()
        {
            this.InitializeComponent();
            IList<SearchItemModel> allSearchItems = SearchItemDAL.GetAllSearchItems();
            this.clbSearchOption.DataSource = allSearchItems;
            // Only an exact match of the culture name with the USA_LANG resource shows English
            // names; every other culture shows Simplified Chinese names.
            if (CultureInfo.CurrentCulture.Name == Resources.USA_LANG)
            {
                this.clbSearchOption.DisplayMember = "EnglishName";
            }
            else
            {
                this.clbSearchOption.DisplayMember = "SimplifiedChineseName";
            }
            // Runs after DataSource is set so Items holds SearchItemModel objects; CheckStatus 1
            // means ticked.
            for (int i = 0; i < this.clbSearchOption.Items.Count; i++)
            {
                if ((this.clbSearchOption.Items[i] as SearchItemModel).CheckStatus == 1)
                {
                    this.clbSearchOption.SetItemChecked(i, true);
                }
            }
        }

        /// <summary>
        /// Fires before the check state changes, so e.NewValue is used rather than the current
        /// state. The ticks set in the constructor fire it too and write each item back once.
        /// </summary>
        private void clbSearchOption_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Changes the bound model object itself, so the item in the list and the stored record
            // carry the same CheckStatus.
            SearchItemModel item = this.clbSearchOption.Items[e.Index] as SearchItemModel;
            if (e.NewValue == CheckState.Checked)
            {
                item.CheckStatus = 1;
            }
            else
            {
                item.CheckStatus = 0;
            }
            // One save for each tick or untick; nothing waits for the form to close.
            SearchItemDAL.ModifySearchItemBySearchItemID(item);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The handler is attached here, before the constructor binds data, which is why the
        /// constructor's initial ticks are saved too.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSearchOption));
            this.clbSearchOption = new CheckedListBox();
            base.SuspendLayout();
            this.clbSearchOption.FormattingEnabled = true;
            resources.ApplyResources(this.clbSearchOption, "clbSearchOption");
            this.clbSearchOption.Name = "clbSearchOption";
            this.clbSearchOption.ItemCheck += new ItemCheckEventHandler(this.clbSearchOption_ItemCheck);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.clbSearchOption);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            base.Name = "frmSearchOption";
            base.ShowInTaskbar = false;
            base.ResumeLayout(false);
        }
    }
}
