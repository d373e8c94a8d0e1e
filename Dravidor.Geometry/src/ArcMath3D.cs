/*
 * Static helpers for circle arithmetic relating radius, central angle in radians, arc length,
 * chord length and the gap between a chord and its circle. The chord and arc conversions go
 * through the angle, so ArcLengthFromChord and ChordLengthFromArc call the angle helpers. The
 * division helpers count how many equal steps a full circle needs, either so that no step's arc
 * exceeds a maximum length or so that no chord strays from the circle by more than a maximum gap.
 * Their overloads scale that count to one arc's sweep and return the step angle.
 */
using System;
using Dravidor.Business;

namespace Dravidor.Geometry
{
    public class ArcMath3D
    {
        // 3 basic relations among arc, angle, radius, centre and chord
        public static double ArcLengthFromAngle(double radius, double radians)
        {
            return radius * radians;
        }

        public static double AngleFromArcLength(double radius, double arcLength)
        {
            return radius != 0 ? arcLength / radius : 0;
        }

        public static double AngleFromChord(double radius, double chordLength)
        {
            // Math.Asin returns NaN when the chord exceeds the diameter, so chordLength should lie
            // within 0 to 2·radius.
            return radius != 0 ? 2 * Math.Asin(chordLength / (radius * 2)) : 0;
        }

        public static double ArcLengthFromChord(double radius, double chordLength)
        {
            // A zero radius is treated as a straight segment, so the arc equals the chord.
            // Example: radius 1 and chord √2 give angle π/2 and arc ≈ 1.571.
            if (radius.IsEqualToZero())
                return chordLength;
            return ArcLengthFromAngle(radius, AngleFromChord(radius, chordLength));
        }

        public static double ChordLengthFromArc(double radius, double arcLength)
        {
            // A zero radius gives a straight segment, so the chord equals the arc length.
            if (radius.IsEqualToZero())
                return arcLength;
            return 2 * radius * Math.Sin(AngleFromArcLength(radius, arcLength) / 2);
        }

        //when you create a Arc3D, sometimes you know radius, center, startAngle and endAngle
        //then angle and chord is used to calculate maximum gap between Arc3D and imaginary circle of center and radius
        public static double ChordToCentre(double radius, double radians)
        {
            // This gives the distance from the centre to the chord's midpoint. Example: radius 10
            // and angle π/2 give 10·cos(π/4) ≈ 7.071.
            return radius * Math.Cos(radians / 2);
        }

        public static double ChordToCircle(double radius, double radians)
        {
            // This is the gap between the chord's midpoint and the arc. With the same radius 10
            // and angle π/2 it is 10 − 7.071 ≈ 2.929.
            return radius - ChordToCentre(radius, radians);
        }

        // http://www.ringingworld.co.uk/chord/polcir.php
        public static int ArcLengthDivisions(double radius, double maxArcLength, int rounding)
        {
            // A zero maximum would divide by zero, so it returns no divisions.
            if (maxArcLength.IsEqualToZero())
                return 0;
            double maxCircle = 2 * Math.PI * radius;
            double r = maxCircle / maxArcLength;
            // Example: radius 10 and maxArcLength 1 give a circumference of 62.83 steps. The value
            // then goes through Round(rounding), and the cast drops any fraction left.
            return (int)r.Round(rounding);
        }

        // http://www.ringingworld.co.uk/chord/polcir.php
        public static int ArcLengthDivisions(double radius, double maxArcLength, int rounding, double startRadians, double endRadians, out double radians)
        {
            int division = ArcLengthDivisions(radius, maxArcLength, rounding);
            var radians1 = (endRadians - startRadians).Radians2PI();

            // The full-circle count is scaled by the sweep's share of 2π. Example: 64 divisions
            // over a sweep of π/2 give 16 steps of π/32. Math.Max keeps at least one step, so the
            // division below never uses zero.
            var r = Math.Max(1, (division * radians1 / (2 * Math.PI)).Round(0));
            radians = radians1 / r;

            return (int)r;
        }

        // http://www.ringingworld.co.uk/chord/polcir.php
        public static int ChordToCircleDivisions(double radius, double maxChordToCircle, int rounding)
        {
            if (radius.IsEqualToZero())
                return 0;
            // m is the distance from the centre to a chord whose gap to the circle equals
            // maxChordToCircle. For Math.Acos to yield a positive angle, maxChordToCircle must lie
            // above 0 and within 2·radius.
            double m = radius - maxChordToCircle;
            double theta = Math.Acos(m / radius) * 2;
            // Example: radius 10 and max gap 0.1 give m = 9.9 and theta ≈ 0.283. That makes
            // 2π/theta ≈ 22.2 chords per circle.
            double r = 2 * Math.PI / theta;
            return (int)r.Round(rounding);
        }

        public static int ChordToCircleDivisions(double radius, double maxChordToCircle, int rounding, double startRadians, double endRadians, out double radians)
        {
            int division = ChordToCircleDivisions(radius, maxChordToCircle, rounding);
            var radians1 = (endRadians - startRadians).Radians2PI();

            // The sweep is scaled the same way as in the arc-length overload, with at least one
            // step kept.
            var r = Math.Max(1, (division * radians1 / (2 * Math.PI)).Round(0));
            radians = radians1 / r;

            return (int)r;
        }

        // http://calculator.vhex.net/calculator/geometry-calculator/radius-chord-angle
        // radians = 2 * Math.Asin( chordLength / (radius * 2) )
        // chordLength / 2 / radius = Math.Sin(radians / 2)
        public static double RadiusFromChordAndArcAngle(double chordLength, double radians)
        {
            // Example: chord 10 and angle π/3 give 10 / 2 / 0.5 = 10.
            return chordLength / 2 / Math.Sin(radians / 2);
        }
    }
}
