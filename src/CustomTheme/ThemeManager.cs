/*
 * Applies a Light, Dark or file-defined color scheme to a Windows Forms window and to the controls
 * it finds under it. The constructor stores the form, the style and the path, then calls setTheme,
 * which rebuilds the per-type dictionaries. For the Custom style, ControlProperties fills those
 * dictionaries by parsing each section of an XML theme file through GetValues. UpdateForm then
 * walks the controls with UpdateControls; ApplyTheme either writes fixed Light or Dark colors or
 * passes the control to ApplyCustom, which picks the dictionary for the control's type and sets
 * the properties it names. The dictionaries are the only state shared between loading and
 * applying, and FormDictionary is static, so every instance shares it. Setting ThemeStyle or
 * ThemeFile repaints nothing by itself; within this class only setTheme reapplies them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml;
using Color = System.Drawing.Color;

namespace CustomTheme
{
    /// <summary>
    /// One instance is bound to one form through Parent, and its dictionaries hold the settings
    /// last loaded for that form. FormDictionary is the exception, because it is static.
    /// </summary>
    public class ThemeManager
    {
        /// <summary>
        /// Each per-type dictionary maps a property name from the theme file, such as BackColor or
        /// BorderStyle, to that element's text. InitializeDictionaries makes them all empty, and
        /// ControlProperties replaces them with parsed sections; a replacement is null when the
        /// file cannot be read. setTheme rebuilds all of them, so entries added from outside are
        /// lost at its next call.
        /// </summary>
        public Dictionary<string, object> ButtonDictionary;
        public Dictionary<string, object> ChartDictionary;
        public Dictionary<string, object> CheckBoxDictionary;
        public Dictionary<string, object> CheckedListBoxDictionary;
        public Dictionary<string, object> ComboBoxDictionary;
        public Dictionary<string, object> ContextMenuStripDictionary;
        public Dictionary<string, object> DataGridDictionary;
        public Dictionary<string, object> DateTimePickerDictionary;
        public Dictionary<string, object> DomainUpDownDictionary;
        public Dictionary<string, object> FlowLayoutPanelDictionary;
        /// <summary>
        /// Static, unlike its siblings, so every ThemeManager shares this one dictionary. setTheme
        /// on any instance replaces or refills the Form settings that all of them see, and the last
        /// load wins.
        /// </summary>
        public static Dictionary<string, object> FormDictionary;
        public Dictionary<string, object> GroupBoxDictionary;
        public Dictionary<string, object> HScrollBarDictionary;
        public Dictionary<string, object> LabelDictionary;
        public Dictionary<string, object> LinkLabelDictionary;
        public Dictionary<string, object> ListBoxDictionary;
        public Dictionary<string, object> ListViewDictionary;
        public Dictionary<string, object> MaskedTextBoxDictionary;
        public Dictionary<string, object> MenuStripDictionary;
        public Dictionary<string, object> MonthCalendarDictionary;
        public Dictionary<string, object> NumericUpDownDictionary;
        public Dictionary<string, object> PanelDictionary;
        public Dictionary<string, object> PictureBoxDictionary;
        public Dictionary<string, object> ProgressBarDictionary;
        public Dictionary<string, object> PropertyGridDictionary;
        public Dictionary<string, object> RadioButtonDictionary;
        public Dictionary<string, object> RichTextBoxDictionary;
        public Dictionary<string, object> SplitContainerDictionary;
        public Dictionary<string, object> StatusStripDictionary;
        public Dictionary<string, object> TabControlDictionary;
        public Dictionary<string, object> TabPageDictionary;
        public Dictionary<string, object> TableLayoutPanelDictionary;
        public Dictionary<string, object> TextBoxDictionary;
        public Dictionary<string, object> ToolStripDictionary;
        public Dictionary<string, object> ToolStripContainerDictionary;
        public Dictionary<string, object> TrackBarDictionary;
        public Dictionary<string, object> TreeViewDictionary;
        public Dictionary<string, object> VScrollBarDictionary;
        public Dictionary<string, object> WebBrowserDictionary;

        /// <summary>
        /// Starts as Light. setTheme changes it from Custom to Light when the theme file does not
        /// exist.
        /// </summary>
        private Theme _style = Theme.Light;

        /// <summary>
        /// Path of the XML theme file, which is read only when the style is Custom.
        /// </summary>
        private string _file = "";

        /// <summary>
        /// Takes the target form, the style and the theme file path, and themes the form at once.
        /// </summary>
        public ThemeManager(Form tForm, Theme tStyle, string tPath)
        {
            // All three values must be stored before setTheme, because it reads Parent, the style
            // and the path. Parent must not be null, because UpdateForm dereferences it.
            Parent = tForm;
            ThemeStyle = tStyle;
            ThemeFile = tPath;
            setTheme();
        }

        /// <summary>
        /// The form whose own colors and child controls are themed.
        /// </summary>
        public Form Parent { get; set; }

        /// <summary>
        /// Setting this only stores the value, and nothing is reapplied until setTheme runs. Read
        /// after setTheme, it shows Light when a Custom theme fell back because its file was
        /// missing.
        /// </summary>
        public Theme ThemeStyle
        {
            get { return _style; }
            set { _style = value; }
        }

        /// <summary>
        /// Besides naming the file to load, a null value here stops UpdateControls from theming any
        /// control except the form and tab pages.
        /// </summary>
        public string ThemeFile
        {
            get { return _file; }
            set { _file = value; }
        }

        /// <summary>
        /// Both are filled only from the Description section of a Custom theme file, through
        /// ControlProperties. Under Light and Dark they stay null unless set from outside.
        /// </summary>
        public string ThemeAuthor { get; set; }
        public string ThemeName { get; set; }

        /// <summary>
        /// Rebuilds every dictionary empty, loads the file for the Custom style, and then themes
        /// the form. Example: Custom with a path that does not exist gives empty dictionaries, sets
        /// _style to Light, and puts Light colors on every visited control. With an existing file,
        /// ControlProperties already calls UpdateForm, and the call below runs it a second time
        /// with the same dictionaries.
        /// </summary>
        public void setTheme()
        {
            // Runs first so that Clear in ControlProperties finds no null dictionary, even when an
            // earlier load left some of them null.
            InitializeDictionaries();
            if (_style == Theme.Custom)
            {
                // A file that exists but cannot be parsed still stays Custom. Every section then
                // comes back null, ApplyCustom changes nothing, and controls keep their current
                // colors.
                if (File.Exists(_file)) ControlProperties(_file);
                else
                    _style = Theme.Light;
            }
            // Runs for every style; for Light and Dark this is the only theming pass.
            UpdateForm();
        }

        //Updates Forms/Controls
        private void UpdateForm()
        {
            // Themes the form itself first, then its child controls.
            ApplyTheme(Parent);
            if (Parent.Controls.Count > 0)
                UpdateControls(Parent.Controls);
            // Invalidate() with no argument asks for a repaint of the form's own area, not of its
            // children.
            Parent.Invalidate();
        }

        /// <summary>
        /// Entry point for one control; UpdateForm and UpdateControls send every visited control
        /// through here.
        /// </summary>
        internal void ApplyTheme(Control ctrl)
        {
            // Light and Dark overwrite ForeColor and BackColor on each visited control, whatever
            // its designer values. Custom changes only what the file names for that control's type
            // and leaves everything else as it is.
            switch (ThemeStyle)
            {
                //ApplyTheme sets initially set controls to Light/Dark backcolor and forecolor.
                case Theme.Light:
                    ctrl.ForeColor = Color.Gray;
                    ctrl.BackColor = Color.White;
                    break;
                case Theme.Dark:
                    ctrl.ForeColor = Color.White;
                    // A dark gray with red, green and blue each at 30 out of 255.
                    ctrl.BackColor =Color.FromArgb(30, 30, 30);
                    break;
                case Theme.Custom:
                    ApplyCustom(ctrl); //custom says skip initial set colors.
                break;
            }
        }

        /// <summary>
        /// Walks one control collection, and only the TabControl branch descends further. Example:
        /// Form, Panel, TextBox themes the Panel but not its TextBox. Form, TabControl, TabPage,
        /// Panel, TextBox does reach the TextBox, through the loop over page controls. Controls
        /// nested deeper than that, or inside other containers, are not visited. A nested
        /// TabControl on a tab page is reached both by the recursive call and by the page-control
        /// loop, so some controls are themed more than once with the same values.
        /// </summary>
        private void UpdateControls(Control.ControlCollection controls)
        {
            // The call below is gated by ThemeFile, not by the style, so the check applies under
            // Light and Dark too.
            foreach (Control control in controls)
            {
                //add controls applied by theme file as we find then while looking through main control collection.
                if (control != null && ThemeFile != null) ApplyTheme(control);

                //Tab control has controls in seperate list, not in collection
                if (control is TabControl) //if main control is tabcontrol. go into tabpages and find controls there.
                {
                    // For a TabControl, the Controls collection holds the tab pages.
                    foreach (Control tcontrol in control.Controls)
                    {
                        // The cast relies on every child of a TabControl being a TabPage. A
                        // TabPage is themed here even when ThemeFile is null.
                        var page = (TabPage) tcontrol;
                        ApplyTheme(page);
                        // Themes the controls placed directly on the page and recurses into any
                        // TabControl among them.
                        UpdateControls(tcontrol.Controls); //get Tabpage Controls

                            foreach (Control pageControl in page.Controls)
                            {
                                // Goes one level further, into the children of each control on the
                                // page, such as the contents of a Panel or GroupBox.
                                UpdateControls(pageControl.Controls);

                            }                  


                    }
                }

            }
        }

        /// <summary>
        /// Empties every dictionary, including the static FormDictionary shared with other
        /// instances. It needs every dictionary to be non-null, which holds because its only caller
        /// runs after InitializeDictionaries in setTheme.
        /// </summary>
        private void Clear()
        {
            ButtonDictionary.Clear();
            ChartDictionary.Clear();
            CheckBoxDictionary.Clear();
            CheckedListBoxDictionary.Clear();
            ComboBoxDictionary.Clear();
            ContextMenuStripDictionary.Clear();
            DataGridDictionary.Clear();
            DateTimePickerDictionary.Clear();
            DomainUpDownDictionary.Clear();
            FlowLayoutPanelDictionary.Clear();
            FormDictionary.Clear();
            GroupBoxDictionary.Clear();
            HScrollBarDictionary.Clear();
            LabelDictionary.Clear();
            LinkLabelDictionary.Clear();
            ListBoxDictionary.Clear();
            ListViewDictionary.Clear();
            MaskedTextBoxDictionary.Clear();
            MenuStripDictionary.Clear();
            MonthCalendarDictionary.Clear();
            NumericUpDownDictionary.Clear();
            PanelDictionary.Clear();
            PictureBoxDictionary.Clear();
            ProgressBarDictionary.Clear();
            PropertyGridDictionary.Clear();
            RadioButtonDictionary.Clear();
            RichTextBoxDictionary.Clear();
            SplitContainerDictionary.Clear();
            StatusStripDictionary.Clear();
            TabControlDictionary.Clear();
            TabPageDictionary.Clear();
            TableLayoutPanelDictionary.Clear();
            TextBoxDictionary.Clear();
            ToolStripDictionary.Clear();
            ToolStripContainerDictionary.Clear();
            TrackBarDictionary.Clear();
            TreeViewDictionary.Clear();
            VScrollBarDictionary.Clear();
            WebBrowserDictionary.Clear();
        }

        /// <summary>
        /// Gives every dictionary a fresh empty instance, and under Light and Dark they stay empty.
        /// FormDictionary is static, so this also replaces the one that other instances read.
        /// </summary>
        private void InitializeDictionaries()
        {
            ButtonDictionary = new Dictionary<string, object>();
            ChartDictionary = new Dictionary<string, object>();
            CheckBoxDictionary = new Dictionary<string, object>();
            CheckedListBoxDictionary = new Dictionary<string, object>();
            ComboBoxDictionary = new Dictionary<string, object>();
            ContextMenuStripDictionary = new Dictionary<string, object>();
            DataGridDictionary = new Dictionary<string, object>();
            DateTimePickerDictionary = new Dictionary<string, object>();
            DomainUpDownDictionary = new Dictionary<string, object>();
            FlowLayoutPanelDictionary = new Dictionary<string, object>();
            GroupBoxDictionary = new Dictionary<string, object>();
            FormDictionary = new Dictionary<string, object>();
            HScrollBarDictionary = new Dictionary<string, object>();
            LabelDictionary = new Dictionary<string, object>();
            LinkLabelDictionary = new Dictionary<string, object>();
            ListBoxDictionary = new Dictionary<string, object>();
            ListViewDictionary = new Dictionary<string, object>();
            MaskedTextBoxDictionary = new Dictionary<string, object>();
            MenuStripDictionary = new Dictionary<string, object>();
            MonthCalendarDictionary = new Dictionary<string, object>();
            NumericUpDownDictionary = new Dictionary<string, object>();
            PanelDictionary = new Dictionary<string, object>();
            PictureBoxDictionary = new Dictionary<string, object>();
            ProgressBarDictionary = new Dictionary<string, object>();
            PropertyGridDictionary = new Dictionary<string, object>();
            RadioButtonDictionary = new Dictionary<string, object>();
            RichTextBoxDictionary = new Dictionary<string, object>();
            SplitContainerDictionary = new Dictionary<string, object>();
            StatusStripDictionary = new Dictionary<string, object>();
            TabControlDictionary = new Dictionary<string, object>();
            TabPageDictionary = new Dictionary<string, object>();
            TableLayoutPanelDictionary = new Dictionary<string, object>();
            TextBoxDictionary = new Dictionary<string, object>();
            ToolStripDictionary = new Dictionary<string, object>();
            ToolStripContainerDictionary = new Dictionary<string, object>();
            TrackBarDictionary = new Dictionary<string, object>();
            TreeViewDictionary = new Dictionary<string, object>();
            VScrollBarDictionary = new Dictionary<string, object>();
            WebBrowserDictionary = new Dictionary<string, object>();
        }

        /// <summary>
        /// Fills the dictionaries from the XML file at path and then themes the form. Each section
        /// name matches the control type it feeds, except that the ContextMenu section fills
        /// ContextMenuStripDictionary. Example: a file with only a Label section gives every other
        /// dictionary an empty, non-null value, so ApplyCustom changes only labels.
        /// </summary>
        private void ControlProperties(string path)
        {
            Clear(); //clear dictionaries for recalls by user.
            // Only Name and Author are read from the Description section, and other keys are
            // ignored. If either is absent, or the file cannot be read, the property keeps the
            // value from an earlier load.
            foreach (var p in GetValues(path, "Description") ?? new Dictionary<string, object>()) //get theme Properties from file
            {
                // The string switch is case-sensitive, so the Name and Author elements must be
                // spelled exactly so.
                switch (p.Key)
                {
                    case "Name":
                        // p.Value holds the element's InnerText string, so ToString returns it
                        // unchanged.
                        ThemeName = p.Value.ToString();
                        break;
                    case "Author":
                        ThemeAuthor = p.Value.ToString();
                        break;
                }
            }
            // Each assignment replaces a cleared dictionary with the new one from GetValues, and
            // the cleared instances are dropped. A null result leaves that control type unstyled
            // in ApplyCustom.
            ButtonDictionary = GetValues(path, "Button");
            ChartDictionary = GetValues(path, "Chart");
            CheckBoxDictionary = GetValues(path, "CheckBox");
            CheckedListBoxDictionary = GetValues(path, "CheckedListBox");
            ComboBoxDictionary = GetValues(path, "ComboBox");
            ContextMenuStripDictionary = GetValues(path, "ContextMenu");
            DataGridDictionary = GetValues(path, "DataGrid");
            DateTimePickerDictionary = GetValues(path, "DateTimePicker");
            DomainUpDownDictionary = GetValues(path, "DomainUpDown");
            FlowLayoutPanelDictionary = GetValues(path, "FlowLayoutPanel");
            // FormDictionary is static, so this load also changes what other ThemeManager
            // instances apply to their forms.
            FormDictionary = GetValues(path, "Form");
            GroupBoxDictionary = GetValues(path, "GroupBox");
            HScrollBarDictionary = GetValues(path, "HScrollBar");
            LabelDictionary = GetValues(path, "Label");
            LinkLabelDictionary = GetValues(path, "LinkLabel");
            ListBoxDictionary = GetValues(path, "ListBox");
            ListViewDictionary = GetValues(path, "ListView");
            MaskedTextBoxDictionary = GetValues(path, "MaskedTextBox");
            MenuStripDictionary = GetValues(path, "MenuStrip");
            MonthCalendarDictionary = GetValues(path, "MonthCalendar");
            NumericUpDownDictionary = GetValues(path, "NumericUpDown");
            PanelDictionary = GetValues(path, "Panel");
            PictureBoxDictionary = GetValues(path, "PictureBox");
            ProgressBarDictionary = GetValues(path, "ProgressBar");
            PropertyGridDictionary = GetValues(path, "PropertyGrid");
            RadioButtonDictionary = GetValues(path, "RadioButton");
            RichTextBoxDictionary = GetValues(path, "RichTextBox");
            SplitContainerDictionary = GetValues(path, "SplitContainer");
            StatusStripDictionary = GetValues(path, "StatusStrip");
            TabControlDictionary = GetValues(path, "TabControl");
            TableLayoutPanelDictionary = GetValues(path, "TableLayoutPanel");
            TabPageDictionary = GetValues(path, "TabPage");
            TextBoxDictionary = GetValues(path, "TextBox");
            ToolStripContainerDictionary = GetValues(path, "ToolStripContainer");
            ToolStripDictionary = GetValues(path, "ToolStrip");
            TrackBarDictionary = GetValues(path, "TrackBar");
            TreeViewDictionary = GetValues(path, "TreeView");
            VScrollBarDictionary = GetValues(path, "VScrollBar");
            WebBrowserDictionary = GetValues(path, "WebBrowser");
            // Applies the loaded settings; setTheme calls UpdateForm again after this returns.
            UpdateForm();
        }

        /// <summary>
        /// Reads one section of the theme file, the children of the element /Theme/nodename, as
        /// name-to-text pairs. Example: a Theme root holding a Button element with child elements
        /// BackColor #202020 and BorderSize 2 gives, for nodename Button, BackColor mapped to
        /// #202020 and BorderSize mapped to 2, both as strings.
        /// </summary>
        private Dictionary<string, object> GetValues(string path, string nodename)
        {
            // Returns an empty dictionary when the section is absent. Returns null when the file
            // is missing or cannot be parsed. ApplyCustom treats null and empty alike. The file
            // is reopened and parsed on every call, once per section.
            try
            {
                // Values are stored as strings typed as object; ApplyCustom casts them back to
                // string or converts them to numbers.
                var Values = new Dictionary<string, object>();
                var doc = new XmlDocument();
                // With no resolver, the parser fetches no external DTDs or entities that the file
                // names.
                doc.XmlResolver = null;
                // If the file is absent, nothing loads, DocumentElement stays null, and the method
                // returns null below, the same result as a parse failure.
                if (File.Exists(path))
                    doc.Load(path);
                if (doc.DocumentElement != null)
                {
                    // The XPath is absolute and case-sensitive: the root must be named Theme, and
                    // only the first element with this name under it is read.
                    var xmlnode = doc.SelectSingleNode("/Theme/" + nodename);
                    if (xmlnode == null) return Values;
                    foreach (XmlNode node in xmlnode.ChildNodes)
                    {
                        // Every child node becomes an entry, keyed by its name with its InnerText
                        // as the value. Comment nodes land under "#comment", and a child with
                        // nested elements yields their joined text. Of a repeated name, such as
                        // two BackColor elements or two comments, the last one is kept.
                        Values[node.Name] = node.InnerText;
                    }
                    return Values;
                }
                return null;
            }
            catch
            {
                // Any exception ends in null, such as an XmlException for malformed markup or an
                // IOException for a locked file, so the caller cannot tell the cause.
                return null;
            }
        }

        /// <summary>
        /// Parses an HTML-style color string, such as #RRGGBB hex or a named color like Red. Text
        /// it cannot parse raises an exception that nothing in ApplyCustom catches, so one bad
        /// color value stops theming partway and propagates out of setTheme or the constructor.
        /// </summary>
        public static Color HexColor(string hexColor)
        {
            return ColorTranslator.FromHtml(hexColor);
        }

        #region "Applies theme's color properties uniquely to the controls listed below..."
        
        /// <summary>
        /// Applies the Custom settings to one control. It picks the dictionary for the control's
        /// type, sets that type's own properties from it, and then sets ForeColor and BackColor
        /// from the same dictionary. Keys the switches do not list are ignored, including #comment.
        /// </summary>
        internal void ApplyCustom(Control ctrl)
        {
            // Stays null for a type that no branch matches, which makes the final color loop do
            // nothing.
            Dictionary<string, object> temp = null;
            if (ctrl == null) return;
            // Branch order matters, because the first matching type wins and several types derive
            // from others. CheckedListBox derives from ListBox, LinkLabel from Label,
            // ContextMenuStrip, MenuStrip and StatusStrip from ToolStrip, and FlowLayoutPanel,
            // TableLayoutPanel and TabPage from Panel. Each derived type is tested before its base
            // or excluded from it, so it reads its own section. Types that only get a dictionary
            // assigned receive nothing but ForeColor and BackColor.
            if (ctrl is Form)
                temp = FormDictionary;
            else if (ctrl is Button)
            {
                // Button keys set FlatAppearance values. BorderSize goes through Convert.ToInt32,
                // so 2 becomes the number 2 and non-numeric text throws FormatException.
                temp = ButtonDictionary;
                var entry = ctrl as Button;
                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "BorderColor":
                                    if (entry != null) entry.FlatAppearance.BorderColor = HexColor((string)item.Value);
                                    break;
                                case "BorderSize":
                                    if (entry != null) entry.FlatAppearance.BorderSize = Convert.ToInt32(item.Value);
                                    break;
                                case "MouseDownBackColor":
                                    if (entry != null)
                                        entry.FlatAppearance.MouseDownBackColor = HexColor((string)item.Value);
                                    break;
                                case "MouseOverBackColor":
                                    if (entry != null)
                                        entry.FlatAppearance.MouseOverBackColor = HexColor((string)item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is Chart)
            {
                // Only BorderColor is specific to charts; colors from the shared loop below still
                // apply.
                temp = ChartDictionary;
                var entry = ctrl as Chart;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "BorderColor":
                                    if (entry != null) entry.BorderColor = HexColor((string)item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is CheckBox)
            {
                // Takes the same FlatAppearance keys as Button, plus CheckedBackColor.
                temp = CheckBoxDictionary;
                var entry = ctrl as CheckBox;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "BorderColor":
                                    if (entry != null) entry.FlatAppearance.BorderColor = HexColor((string)item.Value);
                                    break;
                                case "BorderSize":
                                    if (entry != null) entry.FlatAppearance.BorderSize = Convert.ToInt32(item.Value);
                                    break;
                                case "CheckedBackColor":
                                    if (entry != null)
                                        entry.FlatAppearance.CheckedBackColor = HexColor((string)item.Value);
                                    break;
                                case "MouseDownBackColor":
                                    if (entry != null)
                                        entry.FlatAppearance.MouseDownBackColor = HexColor((string)item.Value);
                                    break;
                                case "MouseOverBackColor":
                                    if (entry != null)
                                        entry.FlatAppearance.MouseOverBackColor = HexColor((string)item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is CheckedListBox)
            {
                // Tested before ListBox, which CheckedListBox derives from, so a checked list box
                // reads the CheckedListBox section and not the ListBox one.
                temp = CheckedListBoxDictionary;
                var entry = ctrl as CheckedListBox;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "BorderStyle":
                                    // The number is cast straight to BorderStyle: 0 is None, 1
                                    // FixedSingle, 2 Fixed3D. The cast itself checks no range, and
                                    // the text must be a number, not a name like Fixed3D.
                                    if (entry != null) entry.BorderStyle = (BorderStyle)Convert.ToInt16(item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is ComboBox)
            {
                // Both values are enum numbers. FlatStyle is 0 Flat, 1 Popup, 2 Standard, 3
                // System; DropDownStyle is 0 Simple, 1 DropDown, 2 DropDownList.
                temp = ComboBoxDictionary;
                var entry = ctrl as ComboBox;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "FlatStyle":
                                    if (entry != null) entry.FlatStyle = (FlatStyle)Convert.ToInt32(item.Value);
                                    break;
                                case "DropDownStyle":
                                    if (entry != null)
                                        entry.DropDownStyle = (ComboBoxStyle)Convert.ToInt32(item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is ContextMenuStrip)
                temp = ContextMenuStripDictionary;
            else if (ctrl is DateTimePicker)
            {
                // Sets the colors of the drop-down calendar; the field's own ForeColor and
                // BackColor come from the shared loop.
                temp = DateTimePickerDictionary;
                var entry = ctrl as DateTimePicker;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "CalendarForeColor":
                                    if (entry != null) entry.CalendarForeColor = HexColor((string)item.Value);
                                    break;
                                case "CalendarMonthBackground":
                                    if (entry != null)
                                        entry.CalendarMonthBackground = HexColor((string)item.Value);
                                    break;
                                case "CalendarTitleBackColor":
                                    if (entry != null)
                                        entry.CalendarTitleBackColor = HexColor((string)item.Value);
                                    break;
                                case "CalendarTitleForeColor":
                                    if (entry != null)
                                        entry.CalendarTitleForeColor = HexColor((string)item.Value);
                                    break;
                                case "CalendarTrailingForeColor":
                                    if (entry != null)
                                        entry.CalendarTrailingForeColor = HexColor((string)item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is DomainUpDown)
            {
                temp = DomainUpDownDictionary;
                var entry = ctrl as DomainUpDown;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "BorderStyle":
                                    if (entry != null) entry.BorderStyle = (BorderStyle)Convert.ToInt16(item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is FlowLayoutPanel)
            {
                // Tested before the Panel branch, so a FlowLayoutPanel reads its own section with
                // no tag needed.
                temp = FlowLayoutPanelDictionary;
                var entry = ctrl as FlowLayoutPanel;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "BorderStyle":
                                    if (entry != null) entry.BorderStyle = (BorderStyle)Convert.ToInt16(item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is GroupBox)
            {
                // FlatStyle uses the same numbering as for ComboBox.
                temp = GroupBoxDictionary;
                var entry = ctrl as GroupBox;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "FlatStyle":
                                    if (entry != null) entry.FlatStyle = (FlatStyle)Convert.ToInt32(item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is HScrollBar)
                temp = HScrollBarDictionary;
            else if (ctrl is Label && !(ctrl is LinkLabel))
            {
                // LinkLabel derives from Label, so this exclusion sends link labels to their own
                // branch below.
                temp = LabelDictionary;
                var entry = ctrl as Label;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "BorderStyle":
                                    if (entry != null) entry.BorderStyle = (BorderStyle)Convert.ToInt16(item.Value);
                                    break;
                                case "FlatStyle":
                                    if (entry != null) entry.FlatStyle = (FlatStyle)Convert.ToInt32(item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is LinkLabel)
            {
                // The link color keys are parsed as colors, and BorderStyle as a number, as
                // elsewhere.
                temp = LinkLabelDictionary;
                var entry = ctrl as LinkLabel;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "BorderStyle":
                                    if (entry != null) entry.BorderStyle = (BorderStyle)Convert.ToInt16(item.Value);
                                    break;
                                case "ActiveLinkColor":
                                    if (entry != null) entry.ActiveLinkColor = HexColor((string)item.Value);
                                    break;
                                case "DisabledLinkColor":
                                    if (entry != null) entry.DisabledLinkColor = HexColor((string)item.Value);
                                    break;
                                case "LinkColor":
                                    if (entry != null) entry.LinkColor = HexColor((string)item.Value);
                                    break;
                                case "VisitedLinkColor":
                                    if (entry != null) entry.VisitedLinkColor = HexColor((string)item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is ListBox)
            {
                // A CheckedListBox never gets here, because it has already matched its own branch.
                temp = ListBoxDictionary;
                var entry = ctrl as ListBox;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "BorderStyle":
                                    if (entry != null) entry.BorderStyle = (BorderStyle)Convert.ToInt16(item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is ListView)
            {
                temp = ListViewDictionary;
                var entry = ctrl as ListView;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "BorderStyle":
                                    if (entry != null) entry.BorderStyle = (BorderStyle)Convert.ToInt16(item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is MaskedTextBox)
            {
                temp = MaskedTextBoxDictionary;
                var entry = ctrl as MaskedTextBox;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "BorderStyle":
                                    if (entry != null) entry.BorderStyle = (BorderStyle)Convert.ToInt16(item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is MenuStrip)
                temp = MenuStripDictionary;
            else if (ctrl is MonthCalendar)
            {
                // Sets the title and trailing-day colors of the calendar; its ForeColor and
                // BackColor come from the shared loop.
                temp = MonthCalendarDictionary;
                var entry = ctrl as MonthCalendar;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "TitleBackColor":
                                    if (entry != null) entry.TitleBackColor = HexColor((string)item.Value);
                                    break;
                                case "TitleForeColor":
                                    if (entry != null) entry.TitleForeColor = HexColor((string)item.Value);
                                    break;
                                case "TrailingForeColor":
                                    if (entry != null) entry.TrailingForeColor = HexColor((string)item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is NumericUpDown)
            {
                temp = NumericUpDownDictionary;
                var entry = ctrl as NumericUpDown;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "BorderStyle":
                                    if (entry != null) entry.BorderStyle = (BorderStyle)Convert.ToInt16(item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is Panel&& ctrl.Tag != null && ctrl.Tag as string == "Panel")
            {
                // Only a Panel whose Tag is exactly the string Panel uses this section. An
                // untagged plain Panel matches no branch, so temp stays null and not even its
                // colors change. TabPage and TableLayoutPanel derive from Panel and are tested
                // later, so either one tagged Panel lands here instead of in its own branch.
                temp = PanelDictionary;
                var entry = ctrl as Panel;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "BorderStyle":
                                    if (entry != null) entry.BorderStyle = (BorderStyle)Convert.ToInt16(item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is PictureBox)
            {
                temp = PictureBoxDictionary;
                var entry = ctrl as PictureBox;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "BorderStyle":
                                    if (entry != null) entry.BorderStyle = (BorderStyle)Convert.ToInt16(item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is ProgressBar)
                temp = ProgressBarDictionary;
            else if (ctrl is PropertyGrid)
            {
                // The local function below reads entry and temp through capture.
                temp = PropertyGridDictionary;
                var entry = ctrl as PropertyGrid;

                // Mono's PropertyGrid lacks some of these colours, and a missing member fails a
                // whole method when it is compiled: they sit in a local function, skipped there.
                try { applyPropertyGrid(); } catch (MissingMethodException) { }
                // Whether this returns normally or the exception is swallowed, execution goes on
                // to the shared color loop, so ForeColor and BackColor still apply to the grid.
                void applyPropertyGrid()
                {
                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "CategoryForeColor":
                                    if (entry != null) entry.CategoryForeColor = HexColor((string)item.Value);
                                    break;
                                case "CategorySplitterColor":
                                    if (entry != null) entry.CategorySplitterColor = HexColor((string)item.Value);
                                    break;
                                case "CommandsActiveLinkColor":
                                    if (entry != null) entry.CommandsActiveLinkColor = HexColor((string)item.Value);
                                    break;
                                case "CommandsBackColor":
                                    if (entry != null) entry.CommandsBackColor = HexColor((string)item.Value);
                                    break;
                                case "CommandsBorderColor":
                                    if (entry != null) entry.CommandsBorderColor = HexColor((string)item.Value);
                                    break;
                                case "CommandsDisabledLinkColor":
                                    if (entry != null) entry.CommandsDisabledLinkColor = HexColor((string)item.Value);
                                    break;
                                case "CommandsForeColor":
                                    if (entry != null) entry.CommandsForeColor = HexColor((string)item.Value);
                                    break;
                                case "CommandsLinkColor":
                                    if (entry != null) entry.CommandsLinkColor = HexColor((string)item.Value);
                                    break;
                                case "DisabledItemForeColor":
                                    if (entry != null) entry.DisabledItemForeColor = HexColor((string)item.Value);
                                    break;
                                case "HelpBackColor":
                                    if (entry != null) entry.HelpBackColor = HexColor((string)item.Value);
                                    break;
                                case "HelpBorderColor":
                                    if (entry != null) entry.HelpBorderColor = HexColor((string)item.Value);
                                    break;
                                case "HelpForeColor":
                                    if (entry != null) entry.HelpForeColor = HexColor((string)item.Value);
                                    break;
                                case "LineColor":
                                    if (entry != null) entry.LineColor = HexColor((string)item.Value);
                                    break;
                                case "SelectedItemWithFocusBackColor":
                                    if (entry != null)
                                        entry.SelectedItemWithFocusBackColor = HexColor((string)item.Value);
                                    break;
                                case "SelectedItemWithFocusForeColor":
                                    if (entry != null)
                                        entry.SelectedItemWithFocusForeColor = HexColor((string)item.Value);
                                    break;
                                case "ViewBackColor":
                                    if (entry != null) entry.ViewBackColor = HexColor((string)item.Value);
                                    break;
                                case "ViewBorderColor":
                                    if (entry != null) entry.ViewBorderColor = HexColor((string)item.Value);
                                    break;
                                case "ViewForeColor":
                                    if (entry != null) entry.ViewForeColor = HexColor((string)item.Value);
                                    break;
                            }
                        }
                    }
                }
                }
            }
            else if (ctrl is RadioButton)
            {
                // RadioButton takes FlatStyle as a number, alongside the FlatAppearance keys.
                temp = RadioButtonDictionary;
                var entry = ctrl as RadioButton;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "FlatStyle":
                                    if (entry != null) entry.FlatStyle = (FlatStyle)Convert.ToInt32(item.Value);
                                    break;
                                case "BorderColor":
                                    if (entry != null) entry.FlatAppearance.BorderColor = HexColor((string)item.Value);
                                    break;
                                case "BorderSize":
                                    if (entry != null) entry.FlatAppearance.BorderSize = Convert.ToInt32(item.Value);
                                    break;
                                case "CheckedBackColor":
                                    if (entry != null)
                                        entry.FlatAppearance.CheckedBackColor = HexColor((string)item.Value);
                                    break;
                                case "MouseDownBackColor":
                                    if (entry != null)
                                        entry.FlatAppearance.MouseDownBackColor = HexColor((string)item.Value);
                                    break;
                                case "MouseOverBackColor":
                                    if (entry != null)
                                        entry.FlatAppearance.MouseOverBackColor = HexColor((string)item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is RichTextBox)
            {
                // RichTextBox derives from TextBoxBase, not TextBox, so it reads only this
                // section.
                temp = RichTextBoxDictionary;
                var entry = ctrl as RichTextBox;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "BorderStyle":
                                    if (entry != null) entry.BorderStyle = (BorderStyle)Convert.ToInt16(item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is SplitContainer)
            {
                temp = SplitContainerDictionary;
                var entry = ctrl as SplitContainer;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "BorderStyle":
                                    if (entry != null) entry.BorderStyle = (BorderStyle)Convert.ToInt16(item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is StatusStrip)
                temp = StatusStripDictionary;
            else if (ctrl is TabControl)
                temp = TabControlDictionary;
            else if (ctrl is TabPage)
            {
                // Tab pages arrive here from UpdateControls, which themes each page directly. A
                // page tagged Panel goes to the Panel branch instead.
                temp = TabPageDictionary;
                var entry = ctrl as TabPage;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "BorderStyle":
                                    if (entry != null) entry.BorderStyle = (BorderStyle)Convert.ToInt16(item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is TableLayoutPanel)
            {
                // CellBorderStyle is a number: 0 None, 1 Single, 2 Inset, and so on up the
                // TableLayoutPanelCellBorderStyle enum.
                temp = TableLayoutPanelDictionary;
                var entry = ctrl as TableLayoutPanel;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "CellBorderStyle":
                                    if (entry != null)
                                        entry.CellBorderStyle = (TableLayoutPanelCellBorderStyle)Convert.ToInt32(item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is TextBox)
            {
                // MaskedTextBox also derives from TextBoxBase, not TextBox, so it never reaches
                // here and reads its own section.
                temp = TextBoxDictionary;
                var entry = ctrl as TextBox;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "BorderStyle":
                                    if (entry != null) entry.BorderStyle = (BorderStyle)Convert.ToInt16(item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is ToolStrip)
                temp = ToolStripDictionary;
            else if (ctrl is ToolStripContainer)
                temp = ToolStripContainerDictionary;
            else if (ctrl is TrackBar)
                temp = TrackBarDictionary;
            else if (ctrl is TreeView)
            {
                // TreeView takes a numeric BorderStyle and a LineColor for the lines joining
                // nodes.
                temp = TreeViewDictionary;
                TreeView entry = ctrl as TreeView;

                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        if (item.Key != null)
                        {
                            switch (item.Key)
                            {
                                case "BorderStyle":
                                    if (entry != null) entry.BorderStyle = (BorderStyle)Convert.ToInt16(item.Value);
                                    break;
                                case "LineColor":
                                    if (entry != null) entry.LineColor = HexColor((string)item.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            else if (ctrl is VScrollBar)
                temp = VScrollBarDictionary;
            else if (ctrl is WebBrowser)
                temp = WebBrowserDictionary;
            // Shared final step for every matched type, run after the type-specific keys. Example:
            // a Label section with BorderStyle 1 and BackColor #FFFFFF first gives the label a
            // FixedSingle border in its branch, then a white background here. Under Custom this is
            // the only place ForeColor and BackColor change, so a section without them leaves each
            // control's current colors as they are.
            if (temp != null)
            {
                foreach (var item in temp)
                {
                    if (item.Key != null)
                    {
                        switch (item.Key)
                        {
                            case "ForeColor":
                                ctrl.ForeColor = HexColor((string)item.Value);
                                break;
                            case "BackColor":
                                ctrl.BackColor = HexColor((string)item.Value);
                                break;
                        }
                    }
                }
            }
        }
        #endregion "Custom Theme Application"

    }
}
