using System;


namespace CustomBrushesMini
{
    public static class UpdateManager
    {
        /// <summary>
        /// Returns false without any request if the last completed check was under 3 days ago. The
        /// timestamp is saved only after the reply parses, so a failed request or non-numeric reply
        /// throws and is retried next time.
        /// </summary>
        public static bool IsAvailable()
        {
            int version = 4;

            TimeSpan ts = DateTime.Now.Subtract(Properties.Settings.Default.LastUpdateCheck);
            if (ts.TotalDays < 3)
                return false;

            string available = PostTools.DoGet("http://www.updates.example/files/cbmversion.txt");
            int newv = int.Parse(available.ToString());

            Properties.Settings.Default.LastUpdateCheck = DateTime.Now;
            Properties.Settings.Default.Save();

            return (newv > version);
        }
    }
}
