using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Game.Tests
{
    /// <summary>Runs the built host as a user does: its own process, a command script, its own prefs file.</summary>
    public class Play
    {
        public string Output { get; private set; }
        public Dictionary<string, string> Prefs { get; } = new Dictionary<string, string>();

        /// <summary>Saved data, "key type value" each, is written into the prefs file before the run.</summary>
        public static Play Run(string mode, string script, params string[] saved)
        {
            string prefs = Path.GetTempFileName();
            File.WriteAllLines(prefs, saved.Select(s => string.Join("\t", s.Split(' ', 3))));
            ProcessStartInfo psi = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "Example.dll") + " " + mode)
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false,
            };
            psi.Environment["PREFS_FILE"] = prefs;
            Play play = new Play();
            using (Process p = Process.Start(psi))
            {
                p.StandardInput.Write(script.Replace("; ", "\n") + "\n");
                p.StandardInput.Close();
                play.Output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
            }
            foreach (string[] f in File.ReadAllLines(prefs).Select(l => l.Split('\t')))
                play.Prefs[f[0]] = f[2];
            File.Delete(prefs);
            return play;
        }

        /// <summary>A saved value after the run, or null when the key is missing.</summary>
        public string Pref(string key) => Prefs.TryGetValue(key, out string v) ? v : null;
    }
}
