/*
 * Holds one shared set of static bolt settings, which callers write before calling CallLightning.
 * CallLightning records the target transform and endpoints, then emits count bolts through a
 * LightningBoltScript. That script is looked up on the first call and then cached. The bolts split
 * the total duration between them and draw their jitter from one seeded System.Random. Each bolt
 * is delayed by the static delay, which grows from bolt to bolt and is reset to zero when the call
 * ends.
 */
using UnityEngine;
using System;
using System.Diagnostics;

namespace DigitalRuby.ThunderAndLightning
{
	public class Lightning_  {


        /// <summary>
        /// Static defaults shared by every caller; whatever was last assigned is used for the next
        /// call.
        /// </summary>
        public static int generations = 6, count = 1;
        public static float duration = 0.12f, chaosFactor = 0.1f, trunkWidth = 0.05f, forkedness = 0.1f,
            glowIntensity = 0.1f, fadePercent = 0.15f, delay = 0;

		public  static Transform Trans_last;
		public static int lastSeed;
		public static Vector3 lastStart = new Vector3();
		public static Vector3 lastEnd = new Vector3();
		public static LightningBoltScript LightningBoltScript;
        /// <summary>
        /// Both default to 0 until a caller assigns them.
        /// </summary>
        public static float growthMultiplier, glowWidthSlider;

		public static void CallLightning(Transform Trans_bolt, Vector3 Vec3_start, Vector3 Vec3_end)
		{
			Stopwatch stopwatch = Stopwatch.StartNew();
			Trans_last = Trans_bolt;
			lastStart = Vec3_start;
			lastEnd = Vec3_end;
			// The script is cached from the first transform passed, so later calls with another
			// transform still use that first script.
			if(LightningBoltScript == null)
			{	
				LightningBoltScript =  Trans_last.GetComponent<LightningBoltScript>();
			}
			
			int lastEndAttempts = count;
			
			// Example: duration 0.12 with count 1 gives 0.12, while count 6 gives 0.02, which is
			// raised to the 1/30 floor of about 0.033.
			float durationPerBolt = Mathf.Max(1.0f / 30.0f, duration / lastEndAttempts);
	
			// The seed is kept in lastSeed so the random sequence of this call can be recreated.
			lastSeed = UnityEngine.Random.Range(int.MinValue, int.MaxValue);

            System.Random lastSystemRandom = new System.Random(lastSeed);
			// Inside the loop the counter runs from count-1 down to 0. When it equals 1 the
			// lifetime is exactly durationPerBolt, and otherwise it is scaled by a factor in [0.8,
			// 1.2).
			while (lastEndAttempts-- > 0)
			{
				// lightning duration multiplier
                float durationMultiplier = (lastEndAttempts == 1 ? durationPerBolt : durationPerBolt * ((float)lastSystemRandom.NextDouble() * 0.4f + 0.8f));
				
				LightningBoltParameters parameters = new LightningBoltParameters
				{ 
					Start = lastStart,				// Starting point
					End = lastEnd,					// Ending point
					Generations = generations,			// Generations
                    LifeTime = durationMultiplier,  // Duration
                    Delay = delay,                      // Delay between bolts
					ChaosFactor = chaosFactor,				// Chaos factor
					TrunkWidth = trunkWidth,			// Trunk width
					GlowIntensity = glowIntensity,			// Glow Intensity
					GlowWidthMultiplier = glowWidthSlider,
					Forkedness = forkedness,				// forkedness value - how many branches
					Random = lastSystemRandom,
					FadePercent = fadePercent,             // Fade Percent
					GrowthMultiplier = growthMultiplier    // Grow Multiplier
				};
				LightningBoltScript.CreateLightningBolt(parameters);
               
                // Each following bolt starts later by durationPerBolt times a factor in [0.4,
                // 1.2).
                delay += durationPerBolt * ((float)lastSystemRandom.NextDouble() * 0.8f + 0.4f);
			}
			// The reset means the next call's first bolt starts without delay.
			delay = 0;
			
			stopwatch.Stop();
		}
	}
}
