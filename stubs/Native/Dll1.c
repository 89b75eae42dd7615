/* Stand-in for the native Dll1.dll (Calc_elbow_stress, no source in the project): a plain elbow check written
   from the caller FrmZMCal.WTCal, built by gcc into the program's folder under the DllImport's name.
   Per elbow k: pressure stress  pt = Pd (Dw - t) / (2 t)                                    [MPa]
                axial force      N  = min(Fmax * max(L1, L2), alpha E (t1 - t0) A)            [N]
                bending stress   bt = i N R sin(phi) / W, R = rr Dw, i = 0.9 / h^(2/3),
                                 h = t R / rm^2, rm = (Dw - t) / 2, phi = 180 - theta          [MPa]
   L1/L2 (the caller's arm lengths) are read only; the other inputs are not used. */
#include <math.h>

void Calc_elbow_stress(int *nL, double *t1, double *t0, double *t2, double *Pd, double *Dw, double *Dc, double *tt,
    double *alpha, double *E, double *v, double *C, double *theta, double *rr, double *dFmin, double *dFmax,
    double *L1, double *L2, double *sigma_s, double *eblow_bt, double *eblow_pt)
{
    const double pi = 3.14159265358979;
    for (int k = 0; k < *nL; k++)
    {
        double D = Dw[k], t = tt[k], di = D - 2 * t, R = rr[k] * D, rm = (D - t) / 2;
        double A = pi / 4 * (D * D - di * di), W = pi * (pow(D, 4) - pow(di, 4)) / (32 * D);
        double N = fmin(dFmax[k] * fmax(L1[k], L2[k]), *alpha * *E * (*t1 - *t0) * A);
        double i = 0.9 / pow(t * R / (rm * rm), 2.0 / 3);
        eblow_pt[k] = *Pd * (D - t) / (2 * t);
        eblow_bt[k] = i * N * R * sin((180 - theta[k]) * pi / 180) / W;
    }
}
