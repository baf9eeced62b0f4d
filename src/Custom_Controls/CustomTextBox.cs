/*
 * Borderless TextBox that takes font and colours from SkinManager and can set placeholder text
 * through a native window message.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace DPSApp2.Custom_Controls
{
    // custom textbox
    class CustomTextBox : TextBox
    {
        // sets no border textbox with a placeholder text
        [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Winapi)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string lParam);

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            this.Font = SkinManager.Instance.SkinFonts.TextBoxFont;
            this.BackColor = SkinManager.Instance.SkinFonts.TextBoxBgColor;
            this.ForeColor = SkinManager.Instance.SkinFonts.TextBoxFgColor;
            // The border is removed only at creation; SetSkin leaves it as is.
            this.BorderStyle = BorderStyle.None;
        }
        public void SetSkin()
        {
            this.Font = SkinManager.Instance.SkinFonts.TextBoxFont;
            this.BackColor = SkinManager.Instance.SkinFonts.TextBoxBgColor;
            this.ForeColor = SkinManager.Instance.SkinFonts.TextBoxFgColor;
        }

        public void SetCueBanner(string cueText)
        {
            // Reading Handle creates the native window if needed, so this works before the box is
            // shown; the text is marshalled as UTF-16.
            SendMessage(this.Handle, 0x1501, 1, cueText);
        }
    }
}
