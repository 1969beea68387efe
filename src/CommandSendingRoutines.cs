using System;
using System.Text;

namespace AM43UpdatingUtility
{
    /// <summary>
    /// The AM43's commands. Each is sent without a line ending through SerialRoutines.globalRef.
    /// Every constructor call overwrites globalRef, so it points to the instance created last.
    /// </summary>
    class CommandSendingRoutines
    {
        public static CommandSendingRoutines globalRef;

        public CommandSendingRoutines()
        {
            globalRef = this;
        }

        public void StopCommand()
        {
            SerialRoutines.globalRef.SendData("@S");
        }

        public void ResetCommand()
        {
            SerialRoutines.globalRef.SendData("@R");
        }

        public void SerialNOCommand(string sn)
        {
            SerialRoutines.globalRef.SendData("@N" + sn);
        }

        /// <summary>
        /// Replies go to ProcessQuery until the query timer ticks, which ends the query and, when
        /// SetStoreSettings is set, stores the settings.
        /// </summary>
        public void QueryCommand()
        {
            GlobalClass.QuerySent = true;
            GlobalClass.Query = new StringBuilder();
            SerialRoutines.globalRef.SendData("@H");
            Form1.globalRef.QueryTimerStart(true);
        }
    }
}
