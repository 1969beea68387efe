/*
 * Checks how query replies are turned into stored settings. Log fills the console the way a query
 * printout appears, and StoreCurrentQuerySettings reads the settings from it. Settings then
 * collects the five stored values through GlobalClass.GetQuerySettingData.
 */
using System.Linq;
using System.Text;
using Xunit;

namespace AM43UpdatingUtility.Tests
{
    public class QueryRuleTests
    {
        /// <summary>
        /// Clears the console first so that only these lines form the reply that is parsed.
        /// </summary>
        static void Log(params string[] lines)
        {
            Ui.Run(() =>
            {
                extConsole.globalRef.ClearConsole();
                foreach (string line in lines) extConsole.globalRef.Info(line, ": Query Printout  :");
            });
        }

        [Fact]
        public void Serial_number_is_the_four_characters_after_the_first_bracket_after_AM43()
        {
            // The first bracket after AM43 is "(2468)", so the bracket before AM43 is skipped and
            // "2468" is returned, both directly and through the stored SerialNo.
            GlobalClass.Query = new StringBuilder("DATA (9999) AM43 Digitizer (2468) v1.02");
            Assert.Equal("2468", new ProcessQueryCommand().GetSerialNo());
            Assert.Equal("2468", GlobalClass.GetQuerySettingData("SerialNo"));
            GlobalClass.Query = new StringBuilder("DATA (9999)");
            // A reply without AM43 gives "---".
            Assert.Equal("---", new ProcessQueryCommand().GetSerialNo());
        }

        [Fact]
        public void Stored_settings_are_the_last_word_of_each_line_and_a_reply_without_AM43_USER_or_a_field_stores_nothing()
        {
            App.With((form, device) =>
            {
                Log("DATA 000001 000037", "AM43 Digitizer (5678) v1.02", "HIGH baud 19200", "IN1 baud 9600", "OUT talk Enabled", "Error reporting OFF", "**USER settings", "HIGH baud: @B0 4800");
                Ui.Run(() => ProcessQueryCommand.globalRef.StoreCurrentQuerySettings());
                // Traced: "(5678)" gives the serial, "19200" and "9600" are the last words of the
                // baud lines, "Enabled" gives "True" and "OFF" gives "False". The "HIGH baud: @B0
                // 4800" line after the USER marker does not replace 19200.
                Assert.Equal(new[] { "5678", "19200", "9600", "True", "False" }, Settings());
                Assert.Equal("19200", Properties.Settings.Default.HighBaud);

                // Each reply lacks one part: the USER marker, the AM43 line or the error reporting
                // line. Every one must leave the earlier five values untouched.
                foreach (string[] reply in new[]
                {
                    new[] { "AM43 Digitizer (1111) v1.02", "HIGH baud 4800", "IN1 baud 4800", "OUT talk Disabled", "Error reporting ON" },
                    new[] { "HIGH baud 4800", "IN1 baud 4800", "OUT talk Disabled", "Error reporting ON", "**USER settings" },
                    new[] { "AM43 Digitizer (1111) v1.02", "HIGH baud 4800", "IN1 baud 4800", "OUT talk Disabled", "**USER settings" },
                })
                {
                    Log(reply);
                    Ui.Run(() => ProcessQueryCommand.globalRef.StoreCurrentQuerySettings());
                    Assert.Equal(new[] { "5678", "19200", "9600", "True", "False" }, Settings());
                }
            });
        }

        static string[] Settings()
        {
            return new[] { "SerialNo", "HighBaud", "IN1Baud", "Out_Tlk", "ErrorRpt" }.Select(GlobalClass.GetQuerySettingData).ToArray();
        }
    }
}
