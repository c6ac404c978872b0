// Stand-in for the DigitalRuby ThunderAndLightning asset: LightningBoltScript keeps each bolt it is
// asked for until its delay and life time have passed; drawing the bolt is the renderer's part.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DigitalRuby.ThunderAndLightning
{
    public class LightningBoltParameters
    {
        public Vector3 Start, End;
        public int Generations;
        public float LifeTime, Delay, ChaosFactor, TrunkWidth, GlowIntensity, GlowWidthMultiplier, Forkedness, FadePercent, GrowthMultiplier;
        public System.Random Random;
    }

    public class LightningBoltScript : MonoBehaviour
    {
        readonly List<KeyValuePair<LightningBoltParameters, float>> bolts = new List<KeyValuePair<LightningBoltParameters, float>>();

        /// <summary>The bolts still showing or waiting for their delay.</summary>
        public IEnumerable<LightningBoltParameters> ActiveBolts => bolts.Select(b => b.Key);

        public void CreateLightningBolt(LightningBoltParameters p) =>
            bolts.Add(new KeyValuePair<LightningBoltParameters, float>(p, Time.time + p.Delay + p.LifeTime));

        void Update() => bolts.RemoveAll(b => Time.time >= b.Value);
    }
}
