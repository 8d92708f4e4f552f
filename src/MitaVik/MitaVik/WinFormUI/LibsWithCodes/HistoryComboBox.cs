/*
 * Keeps a browser-style search history in a combo box with back and forward buttons. A search with
 * new text pushes the previous text onto backTrace and clears forwardTrace. Back and Forward each
 * push the current text onto one stack, pop the other, show the popped text and raise GoSearch.
 * Each searched text moves to the top of the drop-down and into the autocomplete source.
 * ButtonStateSwitch enables a button only while its stack holds entries, so it runs after every
 * stack change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MitaVik.WinFormUI.LibsWithCodes
{
    public partial class HistoryComboBox : UserControl
    {
        public HistoryComboBox()
        {
            InitializeComponent();

            //设置智能提示(适用于ComboBox及TextBox)
            this.tbSearch.AutoCompleteMode = AutoCompleteMode.SuggestAppend;

            //设置智能提示数据源，供ComboBox及TextBox使用
            this.tbSearch.AutoCompleteSource = AutoCompleteSource.CustomSource;

            //“搜索”按钮点击时执行
            this.btnSearch.Click += new EventHandler(this.ClickSearchButton);

            //“后退”按钮点击时执行
            this.butBack.Click += new EventHandler(this.ClickButton_Back);

            //“前进”按钮点击时执行
            this.butForward.Click += new EventHandler(this.ClickButton_Forward);
            // Both stacks start empty, so both buttons start disabled.
            ButtonStateSwitch();
        }

        void ClickButton_Forward(object sender, EventArgs e)
        {
            // Without a GoSearch subscriber the stacks stay untouched and only the button states
            // refresh.
            if (this.goSearch != null)
            {
                // Pushing before popping lets Back return here: back [a], current b, forward [c]
                // becomes back [a, b], current c, forward [].
                this.backTrace.Push(this.currentSearchText);
                string searchText = this.forwardTrace.Pop();
                this.tbSearch.Text = searchText;
                this.currentSearchText = searchText;
                this.goSearch(sender, e);
            }
            ButtonStateSwitch();
        }

        void ClickButton_Back(object sender, EventArgs e)
        {
            if (this.goSearch != null)
            {
                // This mirrors the forward step: back [a, b], current c, forward [] becomes back
                // [a], current b, forward [c].
                this.forwardTrace.Push(this.currentSearchText);
                string searchText = this.backTrace.Pop();
                this.tbSearch.Text = searchText;
                this.currentSearchText = searchText;
                this.goSearch(sender, e);
            }
            ButtonStateSwitch();
        }

        /// <summary>
        /// 单击搜索按钮时执行
        /// </summary>
        private void ClickSearchButton(object sender, EventArgs e)
        {
            string searchText = this.tbSearch.Text;
            if (!string.IsNullOrEmpty(searchText))
            {
                // The first search and a repeat of the current text leave the history alone. A new
                // text starts a new branch, which drops the forward entries.
                if (searchText != this.currentSearchText && !string.IsNullOrEmpty(this.currentSearchText))
                {
                    this.backTrace.Push(this.currentSearchText);
                    this.forwardTrace.Clear();
                }

                this.tbSearch.AutoCompleteCustomSource.Add(searchText);
                // Removing and then inserting at 0 keeps one copy of each text, with the latest
                // first; DropDownItems reads at most 20 of them.
                this.tbSearch.Items.Remove(searchText);
                this.tbSearch.Items.Insert(0, searchText);
                this.tbSearch.Text = searchText;
                this.currentSearchText = searchText;
                ButtonStateSwitch();
            }

            // GoSearch is raised even for empty text, which changes no history.
            if (this.goSearch != null)
            {
                this.goSearch(sender, e);
            }

        }

        private void ButtonStateSwitch()
        {
            if (this.backTrace.Count == 0)
            {
                this.butBack.Enabled = false;
            }
            else
            {
                this.butBack.Enabled = true;
            }

            if (this.forwardTrace.Count == 0)
            {
                this.butForward.Enabled = false;
            }
            else
            {
                this.butForward.Enabled = true;
            }
        }

        public string SearchButtonText
        {
            get
            {
                return this.btnSearch.Text;
            }
            set
            {
                this.btnSearch.Text = value;
            }
        }

        public override string Text
        {
            get
            {
                return this.tbSearch.Text;
            }
            set
            {
                this.tbSearch.Text = value;
            }
        }


        public Button SearchButton
        {
            get { return this.btnSearch; }
        }

        /// <summary>
        /// These accessors add to and remove from the private goSearch delegate, which the back and
        /// forward handlers also invoke directly.
        /// </summary>
        public event EventHandler GoSearch
        {
            add
            {
                this.goSearch += value;
            }
            remove
            {
                this.goSearch -= value;
            }
        }

    }
}
