using System.Linq;
using UnityEngine;

namespace Modular.Utils
{
    /// <summary>
    /// Picks an index with a chance proportional to its weight.
    /// </summary>
    public static class WeightedRandom
    {
        public static int Select(float[] weights)
        {
            var pick = Random.value * weights.Sum();
            var selected = 0;

            for (var i = 0; i < weights.Length; i++)
            {
                // An index of weight 0 is never selected, even when the pick lands on the total.
                if (weights[i] <= 0f)
                {
                    continue;
                }

                selected = i;

                if (pick < weights[i])
                {
                    break;
                }

                pick -= weights[i];
            }

            return selected;
        }
    }
}
