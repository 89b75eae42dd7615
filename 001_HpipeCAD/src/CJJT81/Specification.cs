/*
 * Computes the closed-form pipe quantities used by StraightPipe: ring area and second moment from
 * the outer and inner diameters, hoop stress, a yield temperature limit, axial force limits, bend
 * factors, expansion lengths and a stability check. Each public method recomputes the
 * intermediates it needs (A, I, rbm, R, K', k, CM, sigmat, DeltaTy) from raw inputs, so the class
 * holds no state and calls can come in any order. Area terms are multiplied by 1e6 and E·Ip terms
 * divided by it, so all inputs must share one consistent unit set for the mixed terms to balance.
 */
using System;
using System.Linq;

namespace CJJT81
{
    internal static class Specification
    {
        /// <summary>
        /// Chains the helpers in dependency order: ring geometry, bend radius R = DN·rr, the bend
        /// factor K', k from Dc, C, E and I, then CM and Z; sigmat and DeltaTy come from the
        /// pressure and yield inputs.
        /// </summary>
        public static double Getltmax(double E, double alpha, double sigmas, double Do, double Di, double Dc, double delta, double DN, double deltab, double rr, double phi, double t1, double t0, double Pd, double C, double Fmin)
        {
            var A = GetA(Do, Di);
            var I = GetIp(Do, Di);
            // Ip is the same value as I, so the Ip/Ib ratio inside GetCM is 1 on every call made
            // here.
            var Ip = I;
            var rbm = Getrbm(Do, Di);
            var R = GetR(DN, rr);
            var Kapostrophe = GetKapostrophe(rbm, R, deltab);
            var k = Getk(Dc, C, E, I);
            var CM = GetCM(Kapostrophe, k, R, phi, I, Ip);
            var Z = GetZ(A, phi, k, I, CM);

            var sigmat = Getsigmat(Pd, Di, delta);
            var DeltaTy = GetDeltaTy(alpha, E, sigmas, sigmat);

            return Getltmax(Z, alpha, E, t1, t0, DeltaTy, sigmat, A, Fmin);
        }

        /// <summary>
        /// Returns the positive root sqrt(Z² + A2/Fmin) − Z, e.g. Z = 3 and A2/Fmin = 16 give
        /// sqrt(25) − 3 = 2; a negative A2 gives a negative result, or NaN once A2/Fmin drops below
        /// −Z².
        /// </summary>
        private static double Getltmax(double Z, double alpha, double E, double t1, double t0, double DeltaTy, double sigmat, double A, double Fmin)
        {
            var A2 = 2 * Z * (alpha * E * Gett1subt0(t1, t0, DeltaTy) - 0.3 * sigmat) * A * 1e6;
            return Math.Sqrt(Z * Z + A2 / Fmin) - Z;
        }

        private static double GetZ(double A, double phi, double k, double Ip, double CM)
        {
            // Z grows with tan²(phi/2), so a straight run (phi = 0) gives Z = 0 and Getltmax
            // reduces to sqrt(A2/Fmin).
            return ((A * Math.Pow(Math.Tan(phi / 2), 2)) / (2 * Math.Pow(k, 3) * Ip * (1 + CM)));
        }

        private static double Getk(double Dc, double C, double E, double Ip)
        {
            return Math.Pow((Dc * C / (4 * E * Ip * 1e6)), 0.25);
        }

        private static double GetCM(double Kapostrophe, double k, double R, double phi, double Ip, double Ib)
        {
            // For non-negative K', k and R, CM lies in (0, 1]: it is 1 at phi = 0 and falls toward
            // 0 as K'·k·R·|phi| grows.
            return 1 / (1 + Kapostrophe * k * R * Math.Abs(phi) * Ip / Ib);
        }

        private static double GetKapostrophe(double rbm, double R, double deltab)
        {
            return 1.65 * Math.Pow(rbm, 2) / (R * deltab);
        }

        private static double Gett1subt0(double t1, double t0, double DeltaTy)
        {
            // Caps the working temperature difference at the yield limit, e.g. DeltaTy = 80 with
            // t1 − t0 = 100 gives 80.
            return Math.Min(DeltaTy, (t1 - t0));
        }

        private static double Getlcm(double lc1, double lc2)
        {
            return (lc1 + lc2) / 2;
        }

        private static (double lc1, double lc2) Getlc1lc2(double l1, double l2, double ltmax)
        {
            // Clips each side length to ltmax, e.g. l1 = 120, l2 = 40, ltmax = 90 give (90, 40).
            return (lc1: Math.Min(l1, ltmax), lc2: Math.Min(l2, ltmax));
        }

        /// <summary>
        /// Works with the clipped lengths throughout; n1 and n2 affect the result only in the
        /// unequal-sides case.
        /// </summary>
        public static (double n1, double n2) GetN1N2(double E, double alpha, double Do, double Di, double Dc, double DN, double deltab, double rr, double phi, double t1, double t0, double C, double Fmin, double l1, double l2, double ltmax)
        {
            var (lc1, lc2) = Getlc1lc2(l1, l2, ltmax);
            var lcm = Getlcm(lc1, lc2);
            var n1 = Getn1(lc1, lc2);
            var n2 = Getn2(lc1, lc2);

            var A = GetA(Do, Di);
            var I = GetIp(Do, Di);
            var Ip = I;
            var rbm = Getrbm(Do, Di);
            var R = GetR(DN, rr);
            var Kapostrophe = GetKapostrophe(rbm, R, deltab);
            var k = Getk(Dc, C, E, I);
            var CM = GetCM(Kapostrophe, k, R, phi, I, Ip);

            var JB = GetJB(CM, alpha, E, A, t1, t0, Fmin, lc1, lc2);
            var JQ = GetJQ(phi, alpha, E, A, t1, t0, Fmin, lc1, lc2);
            var U = GetU(CM, A, phi, t1, t0, k, Ip, lc1, lc2);

            return GetN1N2(lc1, lc2, CM, alpha, E, A, t1, t0, Fmin, lcm, phi, k, Ip,  JB, JQ, U, n1, n2);
        }

        private static (double n1, double n2) GetN1N2(double lc1, double lc2, double CM, double alpha, double E, double A, double t1, double t0, double Fmin, double lcm, double phi, double k, double Ip, double JB, double JQ, double U, double n1, double n2)
        {
            // Sides within 0.001 of each other count as equal, and the symmetric Nb formula on
            // their mean replaces the JB/JQ/U form.
            if (Math.Abs(lc1 - lc2) < 0.001)
            {
                var Nb = GetNb(CM, alpha, E, A, t1, t0, Fmin, lcm, phi, k, Ip);
                return (n1: Nb, n2: Nb);
            }
            else
            {
                return GetN1N2(JB, JQ, U, n1, n2);
            }
        }

        /// <summary>
        /// Unlike Getltmax and GetNa, t1 − t0 is used here without the DeltaTy cap.
        /// </summary>
        private static double GetNb(double CM, double alpha, double E, double A, double t1, double t0, double Fmin, double lcm, double phi, double k, double Ip)
        {
            var numerator = (1 + CM) * (alpha * E * A * (t1 - t0) * 1e6 - Fmin * lcm / 2);
            var denominator = 1 + CM + A * Math.Pow(Math.Tan(phi / 2), 2) / (2 * Math.Pow(k, 3) * Ip * lcm);
            return numerator / denominator;
        }

        private static (double n1, double n2) GetN1N2(double JB, double JQ, double U, double n1, double n2)
        {
            return (n1: GetNi(JB, JQ, n1, U), n2: GetNi(JB, JQ, n2, U));
        }

        /// <summary>
        /// Both sides share JB, JQ and U and differ only through ni; since n2 = −n1, the two
        /// results sit symmetrically about JB/U.
        /// </summary>
        private static double GetNi(double JB, double JQ, double ni, double U)
        {
            return (JB + JQ * ni) / U;
        }

        private static double GetJB(double CM, double alpha, double E, double A, double t1, double t0, double Fmin, double lc1, double lc2)
        {
            // The friction term uses (lc1² + lc2²)/(lc1 + lc2), which equals lcm when both sides
            // are the same length, matching GetNb.
            return ((1 + CM) * (alpha * E * A * (t1 - t0) * 1e6 - Fmin / 2 * (Math.Pow(lc1, 2) + Math.Pow(lc2, 2)) / (lc1 + lc2)));
        }

        private static double GetJQ(double phi, double alpha, double E, double A, double t1, double t0, double Fmin, double lc1, double lc2)
        {
            return (Math.Pow(Math.Tan(phi / 2), 4) * (alpha * E * A * (t1 - t0) * 1e6 - Fmin / 2 * (lc1 + lc2)));
        }

        private static double GetU(double CM, double A, double phi, double t1, double t0, double k, double Ip, double lc1, double lc2)
        {
            return 1 + CM + A * Math.Pow(Math.Tan(phi / 2), 2) / (Math.Pow(k, 3) * Ip * (lc1 + lc2));
        }

        /// <summary>
        /// Signed imbalance of the two sides: lc1 = 30 and lc2 = 10 give 0.5, and Getn2 then gives
        /// −0.5.
        /// </summary>
        private static double Getn1(double lc1, double lc2)
        {
            return (lc1 - lc2) / (lc1 + lc2);
        }

        private static double Getn2(double lc1, double lc2)
        {
            return -Getn1(lc1, lc2);
        }

        /// <summary>
        /// The temperature difference at which 1.3·sigmas − 0.7·sigmat is used up by alpha·E, so a
        /// higher sigmat lowers it.
        /// </summary>
        private static double GetDeltaTy(double alpha, double E, double sigmas, double sigmat)
        {
            return (1.3 * sigmas - 0.7 * sigmat) / (alpha * E);
        }

        private static double Getsigmat(double Pd, double Di, double delta)
        {
            return Pd * Di / (2 * delta);
        }

        /// <summary>
        /// Length over which Fmax builds up Na, e.g. Na = 300 and Fmax = 10 give 30.
        /// </summary>
        public static double GetLmin(double Na, double Fmax)
        {
            return Na / Fmax;
        }

        public static double GetNa(double E, double alpha, double sigmas, double Do, double Di, double delta, double t1, double t0, double Pd)
        {
            var A = GetA(Do, Di);
            var sigmat = Getsigmat(Pd, Di, delta);
            var DeltaTy = GetDeltaTy(alpha, E, sigmas, sigmat);
            return GetNa(alpha, E, t1, t0, DeltaTy, sigmat, A);
        }

        private static double GetNa(double alpha, double E, double t1, double t0, double DeltaTy, double sigmat, double A)
        {
            // Uses the same capped difference as Gett1subt0, subtracts 0.3·sigmat, then scales by
            // A·1e6.
            var DeltaTactual = Math.Min(DeltaTy, t1 - t0);
            return A * 1e6 * (alpha * E * DeltaTactual - 0.3 * sigmat);
        }

        public static bool CheckStability(double Q, double QMin)
        {
            return Q >= QMin;
        }

        public static double GetQMin(double E, double Do, double Di, double Npmax)
        {
            var Ip = GetIp(Do, Di);
            var fo = Getfo(E, Ip, Npmax);
            return GetQMinByfo(Npmax, E, Ip, fo);
        }

        private static double GetQMinByfo(double Npmax, double E, double Ip, double fo)
        {
            return 1.1 * Math.Pow(Npmax, 2) * fo / (E * Ip * 1e6);
        }

        private static double Getfo(double E, double Ip, double Npmax)
        {
            return Math.PI / 200 * Math.Sqrt(E * Ip * 1e6 / Npmax);
        }

        /// <summary>
        /// Sum of GW from H and Dc, the caller's G, and SF from H, phi and K0 = 1 − sin(phi).
        /// </summary>
        public static double GetQ(double Dc, double G, double H, double phi)
        {
            var GW = GetGW(H, Dc);
            var K0 = GetK0(phi);
            var SF = GetSF(H, K0, phi);

            return GetQ(GW, G, SF);
        }

        private static double GetQ(double GW, double G, double SF)
        {
            return GW + G + SF;
        }

        private static double GetGW(double H, double Dc)
        {
            // H·Dc less πDc²/8, i.e. a rectangle Dc wide and H high minus half the circle of
            // diameter Dc, scaled by 17640.
            return 17640 * (H * Dc - Math.PI * Math.Pow(Dc, 2) / 8);
        }

        private static double GetSF(double H, double K0, double phi)
        {
            return 17640 * Math.Pow(H, 2) * K0 * Math.Tan(phi);
        }

        private static double GetK0(double phi)
        {
            return 1 - Math.Sin(phi);
        }

        /// <summary>
        /// Measured from the start: l = 100, Fa = 300, Fb = 100, Fmin = 10 give 0.5·(100 − 20) =
        /// 40; equal end forces give l/2, and the result can fall outside [0, l].
        /// </summary>
        public static double Getla(double l, double Fa, double Fb, double Fmin)
        {
            return 0.5 * (l - (Fa - Fb) / Fmin);
        }

        public static double GetDeltal(double E, double alpha, double sigmas, double Do, double Di, double delta, double t1, double t0, double Pd, double Fmin, double l, double Lmin)
        {
            var A = GetA(Do, Di);
            var sigmat = Getsigmat(Pd, Di, delta);
            var DeltaTy = GetDeltaTy(alpha, E, sigmas, sigmat);
            var DeltalElasticity = GetDeltalElasticity(alpha, t1, t0, Fmin, l, E, A);
            var Deltalp = GetDeltalp(alpha, t1, t0, DeltaTy, l, Lmin);
            var DeltalPlasticity = GetDeltalPlasticity(DeltalElasticity, Deltalp);

            return GetDeltal(t1, t0, DeltaTy, l, Lmin, DeltalElasticity, DeltalPlasticity);
        }

        private static double GetDeltal(double t1, double t0, double DeltaTy, double l, double Lmin, double DeltalElasticity, double DeltalPlasticity)
        {
            // The elastic value applies while t1 − t0 stays within DeltaTy or l does not exceed
            // Lmin; otherwise the plastic part alpha·(t1 − t0 − DeltaTy)·(l − Lmin), positive in
            // that branch, is subtracted.
            if (t1 - t0 <= DeltaTy || l <= Lmin)
            {
                return DeltalElasticity;
            }
            else
            {
                return DeltalPlasticity;
            }
        }

        private static double GetDeltalElasticity(double alpha, double t1, double t0, double Fmin, double l, double E, double A)
        {
            return l * (alpha * (t1 - t0) - Fmin * l / (2 * E * A * 1e6));
        }

        private static double GetDeltalPlasticity(double DeltalElasticity, double Deltalp)
        {
            return DeltalElasticity - Deltalp;
        }

        private static double GetDeltalp(double alpha, double t1, double t0, double DeltaTy, double l, double Lmin)
        {
            return alpha * (t1 - t0 - DeltaTy) * (l - Lmin);
        }

        public static double GetDeltald(double Deltal, double Deltala)
        {
            return Deltal - Deltala;
        }

        public static double GetR(double DN, double rr)
        {
            return DN * rr;
        }

        private static double Getrbm(double Do, double Di)
        {
            var rbm = (Do + Di) / 4;
            return rbm;
        }

        public static double GetIp(double Do, double Di)
        {
            // Ring second moment π/64·(Do⁴ − Di⁴).
            return GetI(Do) - GetI(Di);
        }

        private static double GetI(double d)
        {
            return Math.PI * Math.Pow(d, 4) / 64;
        }

        public static double GetA(double Do, double Di)
        {
            // Ring area π/4·(Do² − Di²), e.g. Do = 2 and Di = 0 give π.
            return GetA(Do) - GetA(Di);
        }

        private static double GetA(double d)
        {
            return Math.PI * Math.Pow(d, 2) / 4;
        }
    }
}
