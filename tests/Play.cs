// Shared by the tests: a host started on a scene with given prefs, commands run through it.
using System.Collections.Generic;
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class Play
    {
        public readonly Host Host = new Host();

        public Play(string scene, params (string key, object value)[] prefs)
        {
            Engine.Reset();
            foreach (var p in prefs)
            {
                if (p.value is int) PlayerPrefs.SetInt(p.key, (int)p.value);
                else if (p.value is float) PlayerPrefs.SetFloat(p.key, (float)p.value);
                else PlayerPrefs.SetString(p.key, (string)p.value);
            }
            Host.Start(scene, null, keepPrefs: true);
        }

        /// <summary>Runs command lines and returns what they printed.</summary>
        public List<string> Do(params string[] lines) { return lines.SelectMany(l => Host.Run(l)).ToList(); }
        public string Show() { return string.Join("\n", Host.Run("show")); }
    }
}
