// Stand-in for SkiaSharp.Extended.SKGeometry (package not served): the sector path of a pie or donut chart.
using System;
using SkiaSharp;

namespace SkiaSharp.Extended
{
    public static class SKGeometry
    {
        /// <summary>
        /// The ring sector from <paramref name="pfStart"/> to <paramref name="pfEnd"/> (fractions of a full turn, 0 at twelve o'clock)
        /// between the radii, centred on the origin; the margin shortens it at both ends, the explode distance moves it outwards.
        /// </summary>
        public static SKPath CreateSectorPath(float pfStart, float pfEnd, float pfOuterRadius, float pfInnerRadius = 0, float pfMargin = 0, float pfExplodeDistance = 0, SKPathDirection peDirection = SKPathDirection.Clockwise)
        {
            var loPath = new SKPath();
            if (pfEnd <= pfStart) return loPath;

            float lfSign = peDirection == SKPathDirection.Clockwise ? 1 : -1;
            float lfStartAngle = pfStart * 360 * lfSign - 90;
            float lfSweepAngle = (pfEnd - pfStart) * 360 * lfSign;
            float lfMarginAngle = Math.Min(pfMargin / pfOuterRadius * 180 / (float)Math.PI, Math.Abs(lfSweepAngle) / 2) * lfSign;
            lfStartAngle += lfMarginAngle;
            lfSweepAngle -= 2 * lfMarginAngle;

            double ldMid = (lfStartAngle + lfSweepAngle / 2) * Math.PI / 180;
            float lfX = (float)Math.Cos(ldMid) * pfExplodeDistance, lfY = (float)Math.Sin(ldMid) * pfExplodeDistance;
            var loOuter = new SKRect(lfX - pfOuterRadius, lfY - pfOuterRadius, lfX + pfOuterRadius, lfY + pfOuterRadius);
            var loInner = new SKRect(lfX - pfInnerRadius, lfY - pfInnerRadius, lfX + pfInnerRadius, lfY + pfInnerRadius);

            if (Math.Abs(lfSweepAngle) >= 360)
            {
                // a full ring: two circles, the inner one cut out
                loPath.AddOval(loOuter, peDirection);
                if (pfInnerRadius > 0) loPath.AddOval(loInner, peDirection == SKPathDirection.Clockwise ? SKPathDirection.CounterClockwise : SKPathDirection.Clockwise);
                return loPath;
            }

            loPath.ArcTo(loOuter, lfStartAngle, lfSweepAngle, true);
            if (pfInnerRadius > 0)
                loPath.ArcTo(loInner, lfStartAngle + lfSweepAngle, -lfSweepAngle, false);
            else
                loPath.LineTo(lfX, lfY);
            loPath.Close();
            return loPath;
        }
    }
}
