/*
 * Demo page for an AutoCompleteBox: it offers a fixed list of colour names and lets the user
 * switch the box's filter mode and text completion at run time. On load, the combo box is filled
 * with enum names as strings. Mode_SelectionChanged parses the chosen string back into the enum,
 * so each item must match an AutoCompleteFilterMode name. The two check-box handlers toggle inline
 * completion.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace QuasaRa.Samples
{
    public partial class CwlbDemoAutoCompleteBox : UserControl
    {
        public CwlbDemoAutoCompleteBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each read builds a new list of 30 names, so a caller that changes the returned list does
        /// not affect later reads.
        /// </summary>
        public List<string> Colors
        {
            get
            {
                List<string> pColor = new List<string>();
                pColor.Add("Bordeauxrot");
                pColor.Add("Beige");
                pColor.Add("Blau");
                pColor.Add("Braun");
                pColor.Add("Cyan");
                pColor.Add("Dunkelblau");
                pColor.Add("Dunkelgrün");
                pColor.Add("Gelb");
                pColor.Add("Gold");
                pColor.Add("Grau");
                pColor.Add("Grün");
                pColor.Add("Hellgelb");
                pColor.Add("Hellgrau");
                pColor.Add("Hellgrün");
                pColor.Add("Himmelblau");
                pColor.Add("Lachs");
                pColor.Add("Mint");
                pColor.Add("Nachblau");
                pColor.Add("Navyblau");
                pColor.Add("Pink");
                pColor.Add("Rot");
                pColor.Add("Rosa");
                pColor.Add("Schwarz");
                pColor.Add("Silber");
                pColor.Add("Stahlblau");
                pColor.Add("Türkis");
                pColor.Add("Violett");
                pColor.Add("Weinrot");
                pColor.Add("Weiss");
                pColor.Add("Zinoberrot");

                return pColor;
            }
        }

        /// <summary>
        /// The items are enum names produced by ToString, which is what lets Mode_SelectionChanged
        /// turn them back into values with Enum.Parse.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            _cbAutoCompletionMode.Items.Add(System.Windows.Controls.AutoCompleteFilterMode.Contains.ToString());
            _cbAutoCompletionMode.Items.Add(System.Windows.Controls.AutoCompleteFilterMode.ContainsCaseSensitive.ToString());
            _cbAutoCompletionMode.Items.Add(System.Windows.Controls.AutoCompleteFilterMode.ContainsOrdinal.ToString());
            _cbAutoCompletionMode.Items.Add(System.Windows.Controls.AutoCompleteFilterMode.ContainsOrdinalCaseSensitive.ToString());
            _cbAutoCompletionMode.Items.Add(System.Windows.Controls.AutoCompleteFilterMode.Equals.ToString());
            _cbAutoCompletionMode.Items.Add(System.Windows.Controls.AutoCompleteFilterMode.EqualsCaseSensitive.ToString());
            _cbAutoCompletionMode.Items.Add(System.Windows.Controls.AutoCompleteFilterMode.EqualsOrdinalCaseSensitive.ToString());
            _cbAutoCompletionMode.Items.Add(System.Windows.Controls.AutoCompleteFilterMode.None.ToString());
            _cbAutoCompletionMode.Items.Add(System.Windows.Controls.AutoCompleteFilterMode.StartsWith.ToString());
            _cbAutoCompletionMode.Items.Add(System.Windows.Controls.AutoCompleteFilterMode.StartsWithCaseSensitive.ToString());
            _cbAutoCompletionMode.Items.Add(System.Windows.Controls.AutoCompleteFilterMode.StartsWithOrdinal.ToString());
            _cbAutoCompletionMode.Items.Add(System.Windows.Controls.AutoCompleteFilterMode.StartsWithOrdinalCaseSensitive.ToString());
            // Index 0 is the first item added, Contains, so that entry starts out selected.
            _cbAutoCompletionMode.SelectedIndex = 0;
        }

        /// <summary>
        /// This handler needs a selected item, because SelectedItem.ToString() would throw on null.
        /// Parsing ignores case and throws on any string that is not an AutoCompleteFilterMode
        /// name. For example, "StartsWith" becomes AutoCompleteFilterMode.StartsWith.
        /// </summary>
        private void Mode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _acbDemo.FilterMode = 
                (AutoCompleteFilterMode)Enum.Parse(typeof(AutoCompleteFilterMode), 
                _cbAutoCompletionMode.SelectedItem.ToString(), true);
        }

        private void TextComplete_Checked(object sender, RoutedEventArgs e)
        {
            // When this is true, the box fills in the rest of the first matching entry while the
            // user types.
            _acbDemo.IsTextCompletionEnabled = true;
        }

        private void TextComplete_Unchecked(object sender, RoutedEventArgs e)
        {
            _acbDemo.IsTextCompletionEnabled = false;
        }
    }
}
