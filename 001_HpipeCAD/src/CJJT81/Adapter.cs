/*
 * Extension helpers that pull steel, section, bend and load-case values out of the model objects
 * and hand them to the matching Specification formula, returning its result unchanged. Bend
 * formulas mix the bend's own PipeType (steel, DN, delta) with the diameters, C and Fmin/Fmax of
 * the straight pipe passed in. CheckStability and GetDeltald are plain forwards that unpack no
 * objects.
 */
namespace CJJT81
{
    static class Adapter
    {
        public static double Getltmax( this BendingPipe bendingPipe,  StraightPipe straightPipe , LoadCase laodCase, bool hasFreeEnd)
        {
            var pipeType = bendingPipe.PipeType;
            var steel = pipeType.Steel;
            var straightPipType = straightPipe.PipeType;

           return Specification.Getltmax(steel.E, steel.alpha, steel.sigmas,
                                    straightPipType.Do,straightPipType.Di,straightPipType.Dc,straightPipType.delta,
                                   pipeType.DN,pipeType.delta,
                                    bendingPipe.rr,bendingPipe.phi,
                                     laodCase.t1,laodCase.t0,
                                     laodCase.Pd,
                                    straightPipe.C,hasFreeEnd? straightPipe.Fmax:straightPipe.Fmin); //5.27
        }

        public static (double Fb, double Fa) GetN1N2( this BendingPipe bendingPipe, StraightPipe straightPipe, LoadCase laodCase,
            double l1, double phi, double l2)
        { 
            var pipeType = bendingPipe.PipeType;
            var steel = pipeType.Steel;
            var straightPipType = straightPipe.PipeType;

            return  Specification.GetN1N2(steel.E, steel.alpha,
                                   straightPipType.Do, straightPipType.Di, straightPipType.Dc,
                                    pipeType.DN,pipeType.delta, 
                                    bendingPipe.rr, phi,
                                    laodCase.t1, laodCase.t0,
                                    straightPipe.C,straightPipe.Fmin,
                                    l1,l2, bendingPipe.ltmax);
        }

        public static bool CheckStability(double Q, double QMin)
        {
            return Specification.CheckStability(Q, QMin);
        }

        public static double GetQMin(this StraightPipe pipe)
        {
            var pipeType = pipe.PipeType;
            var steel = pipeType.Steel;

            return Specification.GetQMin(steel.E, pipeType.Do, pipeType.Di, pipe.Nmax );
        }
        public static double GetQ(this StraightPipe pipe)
        {
            var pipeType = pipe.PipeType;

            // Needs only section values and the pipe's H and phi, with no steel or load-case data.
            return Specification.GetQ(pipeType.Dc,pipeType.G,pipe.H,pipe.phi);
        }
        public static double GetNa(this StraightPipe straightPipe, LoadCase laodCase )
        {
            var pipeType = straightPipe.PipeType;
            var steel = pipeType.Steel;
            return Specification.GetNa(steel.E,steel.alpha,steel.sigmas,pipeType.Do,pipeType.Di,pipeType.delta,
                                   laodCase.t1,laodCase.t0,laodCase.Pd);
        }
        public static double Getla(this StraightPipe pipe, double Fa, double Fb)
        {
            return Specification.Getla(pipe.length, Fa, Fb, pipe.Fmin);
        }

        public static double GetDeltal(this StraightPipe straightPipe, LoadCase laodCase, double l, double Lmin)
        {
            var pipeType = straightPipe.PipeType;
            var steel = pipeType.Steel;
            // Takes the same steel, section and load-case arguments as GetNa, plus Fmin and the
            // two lengths supplied by the caller.
            return Specification.GetDeltal(steel.E, steel.alpha, steel.sigmas, pipeType.Do, pipeType.Di, pipeType.delta,
                                    laodCase.t1, laodCase.t0, laodCase.Pd,
                                  straightPipe.Fmin,l,Lmin);
        }
        public static double GetDeltald(double Deltal, double Deltala)
        {
            return Specification.GetDeltald(Deltal, Deltala);
        }
    }
}
