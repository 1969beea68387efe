/*
 * Checks the update: the settings are stored and the bootload runs, after which the settings are
 * restored. The first test takes the whole path while connected. The second leaves the persisted
 * settings of an update stopped after bootloading and checks that the next connect finishes it.
 * Restored is the exact command order expected when the settings go back to the device.
 */
using System.IO.Ports;
using System.Linq;
using Xunit;

namespace AM43UpdatingUtility.Tests
{
    public class UpdateTests
    {
        /// <summary>
        /// The order is serial number, high baud 9600, IN1 baud 9600, talk enabled, error reporting
        /// off, "@&gt;", then a query.
        /// </summary>
        static readonly string[] Restored = { "@N4321", "@B1", "@I1", "@T0", "@E0", "@>", "@H" };

        [Fact]
        public void Update_stores_the_settings_bootloads_runs_the_bootloader_and_restores_them()
        {
            App.With((form, device) =>
            {
                App.Connect(form, device);
                Ui.Run(() => { foreach (string command in new[] { "@B1", "@I1", "@T0", "@E0", "@N4321" }) SerialRoutines.globalRef.SendData(command); });
                device.WaitFor("@N4321");
                // The commands received so far are counted, so only those sent by the update are
                // compared.
                int mark = device.Taken.Length;
                SerialPort before = SerialRoutines.globalRef.comPort;

                Ui.Click(form, "btnUpdate");
                Assert.StartsWith("Remove DC power from AM43.", Ui.Answer("OK"));
                Assert.Equal(new[] { "4321", "9600", "9600", "True", "False" }, new[] { "SerialNo", "HighBaud", "IN1Baud", "Out_Tlk", "ErrorRpt" }.Select(GlobalClass.GetQuerySettingData));
                Assert.Equal("4321", Properties.Settings.Default.SerialNo);
                // Before the box appears, the update sends a query "@H" and then "@*", and it
                // closes the port it used.
                Assert.Equal(new[] { "@H", "@*" }, device.Taken.Skip(mark));
                Assert.False(before.IsOpen);
                Assert.True(GlobalClass.UpdatingModeSet);

                Assert.Equal("AM43 Update was successful.  Please click OK to continue.", Ui.Answer("OK", 60));
                device.WaitFor("@>");
                // The two commands after mark, "@H" and "@*", are skipped, and the next commands
                // must be exactly Restored.
                Ui.WaitFor(() => device.Taken.Skip(mark + 2).Take(Restored.Length).SequenceEqual(Restored), "the settings to be restored");
                Assert.False(GlobalClass.UpdatingModeSet);
                Assert.True(SerialRoutines.globalRef.comPort != before && SerialRoutines.globalRef.comPort.IsOpen);
                // each reply ends with its error reporting line; the update's query and the one after
                // the restore show the values set before the update
                Ui.WaitFor(() => App.Terminal(form).Count(l => l == "Error reporting OFF") >= 2, "the query after the restore");
                string[] terminal = App.Terminal(form);
                foreach (string line in new[] { "AM43 Digitizer (4321) v1.02", "HIGH baud 9600", "IN1 baud 9600", "OUT talk Enabled" })
                {
                    Assert.True(terminal.Count(l => l == line) >= 2, line);
                }
            });
        }

        [Fact]
        public void An_update_broken_off_after_bootload_is_finished_at_the_next_connect()
        {
            var settings = Properties.Settings.Default;
            settings.COMport = Am43.Port;
            settings.BaudRate = "4800";
            settings.SerialNo = "4321";
            settings.HighBaud = "9600";
            settings.IN1Baud = "9600";
            settings.Out_Tlk = "True";
            settings.ErrorRpt = "False";
            settings.UpdateModeSet = "True";
            settings.Save();
            using (var device = new Am43())
            {
                Form1 form = App.Start(null);
                try
                {
                    Assert.True(GlobalClass.UpdatingModeSet);
                    App.Connect(form, device);
                    // Connecting sends the query "@H" and then the restored settings, and only
                    // after them the usual "@R".
                    Assert.Equal(new[] { "@H" }.Concat(Restored).Concat(new[] { "@R" }), device.Taken);
                    Assert.False(GlobalClass.UpdatingModeSet);
                }
                finally
                {
                    // The flag is cleared and saved again, so a later start does not try to finish
                    // an update.
                    settings.UpdateModeSet = "False";
                    settings.Save();
                    App.Stop(form);
                }
            }
        }
    }
}
