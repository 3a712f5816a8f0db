/*
 * Tests how the main window handles the trial and the licence: a trial that has expired at start,
 * a trial that ends while running, and the Register menu. The constructor saves the registry's
 * trial start and Dispose puts it back. The licence dialog is answered by handlers registered
 * before the window shows it, and those handlers type a code that is expected to be refused.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Crayfish.Tests
{
    public class LicenceTests : WindowTest
    {
        /// <summary>
        /// The trial start as read before a test changes it; null when none was stored.
        /// </summary>
        private readonly DateTime? m_TrialStart;

        public LicenceTests()
        {
            m_TrialStart = m_Registry.TrialStart;
        }

        public override void Dispose()
        {
            // When nothing was stored, the current time is written, so the next test does not
            // begin with an expired trial.
            m_Registry.TrialStart = m_TrialStart ?? DateTime.UtcNow;
            base.Dispose();
        }

        /// <summary>
        /// Types a code into the licence dialog, notes whether Activate left it open, then
        /// cancels it.
        /// </summary>
        private static void RefuseCodeThenCancel(Action<bool> stayedOpen)
        {
            Ui.WhenShown<LicenceDialog>(dialog =>
            {
                // This code is expected to be refused, and stayedOpen reports whether the dialog
                // is still visible after Activate.
                Ui.Get<TextBox>(dialog, "textBox1").Text = "ABCD-EFGH-IJKL-MNOP";
                Ui.Get<Button>(dialog, "buttonActivate").PerformClick();
                stayedOpen(dialog.Visible);
                Ui.Get<Button>(dialog, "buttonCancel").PerformClick();
            });
        }

        [Fact]
        public void ExpiredTrialWithoutLicenceClosesAtStartWithoutSaving()
        {
            // 31 days back is past the trial, since the next test already treats 30 days and a
            // minute as over.
            m_Registry.TrialStart = DateTime.UtcNow.AddDays(-31);
            bool open = false;
            RefuseCodeThenCancel(stayedOpen => open = stayedOpen);
            // Built and shown directly instead of through Start, because the window is expected to
            // close itself during start-up.
            MainWindow window = new MainWindow(m_Path);
            window.Show();
            Ui.PumpUntil(() => window.IsDisposed);
            Assert.True(open);
            Assert.Null(m_Registry.LicenceCode);
            // No feeds.xml means the window closed without saving.
            Assert.False(File.Exists(m_Path + "feeds.xml"));
        }

        [Fact]
        public void TrialEndingWhileRunningClosesTheWindow()
        {
            MainWindow window = Start();
            // Just over 30 days back, so the next trial check finds the trial over.
            m_Registry.TrialStart = DateTime.UtcNow.AddDays(-30).AddMinutes(-1);
            RefuseCodeThenCancel(stayedOpen => { });
            // The timer's tick handler is called directly instead of waiting for the timer.
            Ui.Call(window, "m_TrialValidTimer_Tick", null, EventArgs.Empty);
            Ui.PumpUntil(() => window.IsDisposed);
        }

        [Fact]
        public void RegisterRefusesACodeAndBuyOpensThePurchasePage()
        {
            MainWindow window = Start();
            bool open = false;
            Ui.WhenShown<LicenceDialog>(dialog =>
            {
                // Buy opens the purchase page, whose URL TakeOpened returns below.
                Ui.Get<Button>(dialog, "buttonBuy").PerformClick();
                Ui.Get<TextBox>(dialog, "textBox1").Text = "ABCD-EFGH-IJKL-MNOP";
                Ui.Get<Button>(dialog, "buttonActivate").PerformClick();
                open = dialog.Visible;
                dialog.Close();
            });
            Ui.Click(window, "menuItemRegister");
            Assert.True(open);
            Assert.Equal("http://sites.fastspring.com/obtalio/product/crayfish", TakeOpened());
            // The menu keeps its text because no licence was accepted.
            Assert.Equal("Register...", Ui.Get<MenuItem>(window, "menuItemRegister").Text);
            Stop(window);
        }
    }
}
