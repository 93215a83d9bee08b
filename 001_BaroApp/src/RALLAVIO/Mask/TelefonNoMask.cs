/*
 * Masks phone input as it is typed. Attaching the behavior hooks TextChanged, detaching unhooks
 * it, and each new keystroke may add a parenthesis or a space. Typing 5321234567 gives (532)123 45
 * 67.
 */
using RALLAVIO.Help;
using System;
using Xamarin.Forms;

namespace RALLAVIO.Mask
{
    public class TelefonNoMask : Behavior<Entry>
    {
        public static TelefonNoMask item = new TelefonNoMask();

        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry); 
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            if (!String.IsNullOrWhiteSpace(args.NewTextValue))
            {
                // A shorter text means a deletion, so the handler returns early and does not
                // re-add separators.
                if (args.OldTextValue != null && args.NewTextValue.Length < args.OldTextValue.Length)
                    return;
                // Lengths 4, 8 and 11 fall just after three, six and eight digits, counting the
                // added parenthesis and spaces.
                string entryText = args.NewTextValue;
                // The first character typed gets the opening parenthesis before it.
                if (entryText.Length == 1)
                    ((Entry)sender).Text = "(" + entryText;
                else if (entryText.Length == 4)
                    ((Entry)sender).Text += ")";
                else if (entryText.Length == 8 || entryText.Length == 11)
                    ((Entry)sender).Text += " ";
                else
                    ((Entry)sender).Text = args.NewTextValue;

            }
        }
    }
}
