/*
 * Formats floor numbers for display and produces ascending random floors below a final floor.
 */
using System;
using System.Collections.Generic;

namespace BRITEVEX.SocialLift.Util
{
    public static class SocialLiftFloorUtil
    {
        public static string GetViewFloor(string floor)
        {
            if (SocialLiftConstants.FloorNumberFormat.Length <= floor.Length)
            {
                return floor;
            }

            // Pads the floor with as many leading characters of FloorNumberFormat as it lacks, so
            // "42" gets four zeros and becomes "000042". Strings of six or more characters are
            // returned unchanged.
            var zeros = SocialLiftConstants.FloorNumberFormat.Length - floor.Length;
            var actual = SocialLiftConstants.FloorNumberFormat.Substring(0, zeros);
            return actual + floor;
        }

        public static List<int> GenerateFakeFloors(int finalFloor, int fakeCounts, Random random)
        {
            var floors = new List<int>();

            if (finalFloor == 1)
            {
                floors.Add(finalFloor);
                return floors;
            }

            int step;

            if (finalFloor < fakeCounts)
            {
                step = 1;
            }
            else
            {
                // Splits 1..finalFloor into buckets of size step and picks one random floor per
                // bucket. random.Next excludes its upper bound, so finalFloor itself is never
                // picked. For example, finalFloor 10 and fakeCounts 4 give step 3, with picks from
                // 1–3, 4–6 and 7–9.
                step = Convert.ToInt32(Math.Ceiling((finalFloor * 1.0) / fakeCounts));
            }


            for (int startFloor = 1; startFloor < finalFloor; startFloor += step)
            {
                var endFloor = startFloor + step;
                endFloor = endFloor < finalFloor ? endFloor : finalFloor;
                var fakeFloor = random.Next(startFloor, endFloor);
                floors.Add(fakeFloor);
            }

            return floors;
        }
    }
}
