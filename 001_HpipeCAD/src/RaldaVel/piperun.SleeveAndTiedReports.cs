/*
 * Sets the display formulas for the axial and radial forces of a pipe run, runs the matching
 * calculation routine, and records the results. Each of the two methods works the same way. It
 * compares `method` with fixed codes and uses `Loc` to pick one of two variants, writing `Hap` and
 * `Hrp` (and sometimes `Hap1`, `Hap2`, `Hrp1`, `Hrp2`). It then calls one `CalcT_*` or `CalcF_*`
 * routine with `b_GenRpt`, passing `bra.Fea` and `bra.Fer` only for the "3_" codes. Last, it
 * appends a new `CalForce` to `forces` and copies the shared force fields into it, so those fields
 * must hold the routine's results by then.
 */
using CalService;
using Newtonsoft.Json;
using Public;
using DevExpress.Utils;

namespace RaldaVel{
    public partial class piperun{//用于设计计算的管

        /// <summary>
        /// 计算作用在管系设备上的力
        /// </summary>
        /// <param name="b_GenRpt"></param>
		public void Force_Calc_ReportTT(int b_GenRpt)
        {
			// Only this method sets the report template. `Force_Calc_ReportF` leaves `sTemplate`
			// at whatever value it already had.
			sTemplate = "ExpBellow_Type_0X.rtf";

            // Codes are matched by exact, case-sensitive string equality, and the first matching
            // branch wins. If no code matches, no formula is written and no routine runs, but a
            // `CalForce` record is still appended at the end from the current field values.
            if ((method == "1_1"))
            {
                // With `Loc == 0`, the cosθ factor goes on the side-2 terms (FP2, Fc2). The else
                // branch moves it onto the side-1 terms. The pairing of `a` and `b` routines
                // follows the same split.
                if (Loc == 0)
                {
					// The term max[FP1, FP2 cosθ] - min[FP1, FP2 cosθ] equals the absolute
					// difference: with FP1 = 500 and FP2 cosθ = 300 it gives 200. The Fc pair
					// instead subtracts only 0.7 of the smaller value: with Fc1 = 100 and Fc2 cosθ
					// = 60 it gives 100 - 42 = 58.
					Hap= "max [FP1, FP2 cosθ] - min[FP1, FP2 cosθ] +  max [Fc1 ,  Fc2 cosθ] - 0.7  min [Fc1 ,  Fc2 cosθ]";
					Hrp =  "(FP 2+ Fc2) sinθ";
					
                    // `b_GenRpt` is passed through unchanged. This method does not read it itself.
                    CalcT_1a(b_GenRpt);
                   
                }
                else
                {

					Hap= "max [FP1cosθ, FP2] - min[FP1cosθ , FP2] + max [Fc1cosθ ,  Fc2 ] - 0.7  min [Fc1 cosθ ,  Fc2]";

					Hrp= "(FP1 + Fc1) sinθ";
                    CalcT_1b(b_GenRpt);
                }
            }
            else if ((method == "1_2"))
            {
                if (Loc == 0)
                {
					// Code 1_2 adds an Ff pair with the 0.7 factor and an Fk pair with a 0.5
					// factor. For the Fk pair, with Fk1 = 80 and Fk2 cosθ = 40, the result is 80 -
					// 20 = 60.
					Hap = "max [FP1, FP2 cosθ]- min[FP1, FP2 cosθ]+ max [Ff1 , Ff2 cosθ ]-0.7 min[Ff1 , Ff2 cosθ ]+  max [Fk1 ,  Fk2 cosθ] - 0.5  min [Fk1 ,  Fk2 cosθ]";
					Hrp = "( FP2 + Ff2 + Fc2) sinθ";
                    CalcT_2a(b_GenRpt);
                }
                else
                {

					Hap= "max [FP1cosθ, FP2] - min[FP1cosθ, FP2 ]+  max [Ff1 cosθ  , Ff2]-0.7 min[Ff1 cosθ , Ff2 ]+  max [Fc1 cosθ ,  Fc2] - 0.7  min [Fc1cosθ ,  Fc2 ]";

					Hrp= "( FP1 + Ff1 + Fc1) sinθ";
                    CalcT_2b(b_GenRpt);
                }
            }
            else if ((method == "1_3"))
            {
                if (Loc == 0)
                {

					// Unlike 1_2, code 1_3 adds the Ff2 cosθ term on its own instead of as a
					// max/min pair.
					Hap= "max [FP1, FP2 cosθ] - min[FP1, FP2 cosθ]+ Ff2 cosθ  +   max [Fc1 ,  Fc2 cosθ] - 0.7  min [Fc1 ,  Fc2 cosθ]";

					Hrp= "( FP2 + Ff2 + Fc2) sinθ";
					CalcT_3a(b_GenRpt);
                }
                else
                {
					Hap = "max [FP1cosθ, FP2] - min[FP1cosθ , FP2]   + Ff2   +   max [Fc1cosθ ,  Fc2 ] - 0.7  min [Fc1 cosθ ,  Fc2]";

					Hrp = "( Fp1+ Fc1) sinθ";

					CalcT_3b(b_GenRpt);
                }
            }
            else if ((method == "1_4"))
            {
                if (Loc == 0)
                {

					Hap= "max [FP1, FP2 cosθ] - min[FP1, FP2 cosθ]  +Ff1  +   max [Fc1 ,  Fc2 cosθ] - 0.7 min [Fc1 ,  Fc2 cosθ]";

					Hrp= "( FP2 + Fc2) sinθ";
					CalcT_4a(b_GenRpt);
                }
                else
                {

					
					Hap= "max [FP1cosθ, FP2] - min[FP1cosθ , FP2]  + Ff1cosθ   +   max [Fc1cosθ ,  Fc2 ] - 0.7  min [Fc1 cosθ ,  Fc2]";
					Hrp= "( Fp1+ Ff1+Fc1 )sinθ";
					CalcT_4b(b_GenRpt);
                }
            }
            else if ((method == "2_5"))
            {
                if (Loc == 0)
                {
					// The "2_" codes take the larger of the two combined side sums instead of a
					// difference. For example, FP1 + Fc1 = 500 + 50 = 550 and FP2 cosθ + Fc2 cosθ
					// = 300 + 40 = 340 give 550.
					Hap = "max[(FP 1+Fc1),(FP 2 cosθ +Fc2 cosθ)]";
					Hrp = " ( FP2 +  Fc2) sinθ";
					CalcT_5a(b_GenRpt);
                }
                else
                {
					Hap = " max[(FP 1 cosθ+Fc1cosθ),(FP 2+Fc2)]";
					Hrp = "( FP1 + Fc1) sinθ";
					CalcT_5b(b_GenRpt);
                }
            }
			else if ((method == "2_6")||(method == "2_7"))
			{
				if (Loc == 0)
				{

					Hap = " max[(FP 1+Fc1),(FP 2 cosθ+Fc2 cosθ)]+  Ff2 cosθ";

					Hrp = "( FP2 + Ff2 + Fc2) sinθ";
					CalcT_6a(b_GenRpt);
				}
				else
				{
					Hap = " max[(FP 1 cosθ+Fc1cosθ),(FP 2+Fc2)] +  Ff2 ";
					Hrp = "( FP1 +  Fc1) sinθ";
					CalcT_6b(b_GenRpt);
				}
			}
			else if ((method == "2_8")||( (method == "2_9")))
			{
				if (Loc == 0)
				{

					Hap = "max[(FP 1+Fc1),(FP 2 cosθ+Fc2 cosθ)] +Ff1";

					Hrp = " ( FP 2+  Fc2) sinθ";
					CalcT_8a(b_GenRpt);
				}
				else
				{
					Hap = " max[(FP 1 cosθ+Fc1cosθ),(FP 2+ Fc2)] +  Ff1 cosθ";

					Hrp = "( FP1 +  Fc1+ Ff1) sinθ";
					CalcT_8b(b_GenRpt);
				}
			}
            else if (((method == "2_10") || (method == "2_11"))||((method == "2_12")))   
            {
                if (Loc == 0)
                {

					Hap = " max[(FP 1+Fc1),(FP 2 cosθ +Fc2 cosθ)] + max [Ff1 , Ff2 cosθ ]-0.7 min[Ff1 , Ff2 cosθ ]";

					Hrp = "( FP 2+  Fc2+Ff2) sinθ";
					CalcT_10a(b_GenRpt);
                }
                else
                {
					Hap = "max[(FP 1cosθ+Fc1cosθ) ,(FP 2+Fc2)] +  max [Ff1cosθ , Ff2  ]-0.7 min[Ff1cosθ , Ff2  ]";
					Hrp = "( FP1 +  Fc1+ Ff1) sinθ";
					CalcT_10b(b_GenRpt);
                }
            }
            else if (method == "2_13")
            {
                if (Loc == 0)
                {
					Hap = " max[(FP 1+Fc1),(FP 2 cosθ+Fc2 cosθ)] + Ff 1 + Ff2 cosθ";
					Hrp = "( FP2  +  Ff2+ Fc2) sinθ";
					CalcT_13a(b_GenRpt);
                }

                else
                {
					Hap = "max[(FP 1 cosθ+Fc1 cosθ),(FP 2+Fc2)] + Ff1 cosθ+ Ff2";
					Hrp = "( FP1  +  Ff1+ Fc1) sinθ";
					CalcT_13b(b_GenRpt);
                }
            }
			else if (method =="3_14"||method == "3_15" || method == "3_16")
			{
				if (Loc == 0)
				{
					// The "3_" codes add the `Fea` and `Fer` terms. Their values come from `bra`,
					// so `bra` must be non-null in these branches, or reading its members throws a
					// NullReferenceException.
					Hap = "FP1+ Ff2 cosθ + Fc1+ Fea";
					Hrp = "Fer+Ff2sinθ";
					// `Fea` and `Fer` are read when the call is made and are passed as extra
					// arguments after `b_GenRpt`.
					CalcT_14a(b_GenRpt,bra.Fea,bra.Fer);
				}
				else
				{
					Hap = "FP 1cosθ  + Ff2 +Fc1cosθ+ Fea";
					Hrp= "FP1sinθ+Fc1sinθ+Fer";
					CalcT_14b(b_GenRpt, bra.Fea, bra.Fer);
				}
			}
			else if (method == "3_17" || method == "3_18" || method == "3_19")
			{
				if (Loc == 0)
				{

					Hap = "FP1 + max [Ff1 , Ff2 cosθ ]-0.7 min[Ff1 , Ff2 cosθ ] + Fc1 +Fea";

					Hrp = "Fer+Ff2sinθ";
					CalcT_17a(b_GenRpt, bra.Fea, bra.Fer);
				}
				else
				{
					Hap = "FP 1cosθ  + max [Ff1 cosθ  , Ff2]-0.7 min[Ff1 cosθ , Ff2 ]+Fc1cosθ + Fea";
					Hrp= "( FP1 + Ff1+Fc1) sinθ+Fer";
					CalcT_17b(b_GenRpt, bra.Fea, bra.Fer);
				}
			}
			else if (method == "3_20"|| method == "3_21"|| method=="3_22")
			{
				if (Loc == 0)
				{
					// Codes 3_20–3_22 reverse the pattern of 3_14–3_16. With `Loc == 0`, cosθ is
					// on the side-2 terms and Ff1 is added plainly, and the radial formula carries
					// FP2 and Fc2.
					Hap = "FP 2cosθ  + Ff1 +Fc2cosθ + Fea";
					Hrp = "FP2sinθ+Fc2 sinθ+Fer";
					CalcT_20a(b_GenRpt, bra.Fea, bra.Fer);
				}
				else
				{
					Hap = "FP2+ Ff1cosθ +Fc2+ Fea";
					Hrp = "Fer+Ff1sinθ";
					CalcT_20b(b_GenRpt, bra.Fea, bra.Fer);
				}
			}
			else if (method == "3_23"||method == "3_24"|| method == "3_25")
			{
				if (Loc == 0)
				{

					Hap = "FP2cosθ  + max [Ff1 , Ff2 cosθ ]-0.7 min[Ff1 , Ff2 cosθ ]  +Fc2cosθ+Fea";
					Hrp = "FP2sinθ+Fc2 sinθ+Fer";
					CalcT_23a(b_GenRpt, bra.Fea, bra.Fer);
				}
				else
				{
					Hap = "FP2+ max [Ff1cosθ , Ff2 ]-0.7 min[Ff1cosθ , Ff2  ] + Fc2 + Fea";
					Hrp = "Fer+Ff1sinθ";
					CalcT_23b(b_GenRpt, bra.Fea, bra.Fer);
				}
			}
			else if (method == "4_26")
			{
				if (Loc == 0)
				{

					Hap = " max [FP1, FP2 cosθ] - min[FP1, FP2 cosθ]  + Ff2 cosθ  +   max [Fc1 ,  Fc2 cosθ] - 0.7  min [Fc1 ,  Fc2 cosθ]";
					Hrp = "( FP2 + Ff2 + Fc2) sinθ,";
					// Only the "4_" and "5_" branches write `Hap1`, `Hap2`, `Hrp1` and `Hrp2`.
					// Every other branch leaves these four strings holding whatever earlier values
					// they had.
					Hap1 = " FP1 + Fc1 ";
					Hap2 = "FP2 + Ff2 + Fc2";
					Hrp1 = "0";
					Hrp2 = "0";
					CalcT_26a(b_GenRpt);
				}
				else
				{
					Hap ="max [FP1, FP2 cosθ] - min[FP1, FP2 cosθ]+Ff1  +   max [Fc1 ,  Fc2 cosθ] - 0.7  min [Fc1 ,  Fc2 cosθ]";
					Hrp = "( FP2 + Fc2) sinθ";
					Hap1 = " FP1 + Ff1 + Fc1";
					Hap2 = "FP2 + Fc2";
					Hrp1 = "0";
					Hrp2 = "0";
					CalcT_26b(b_GenRpt);
				}
			}
			else if (method == "4_27")
			{
				if (Loc == 0)
				{

					Hap = "max [FP1, FP2 cosθ] - min[FP1, FP2 cosθ]+Ff1  +   max [Fk1 ,  Fk2 cosθ] - 0.5  min [Fk1 ,  Fk2 cosθ]";
					// From 4_27 on, the radial formula takes the larger of the combined sinθ term
					// and `Fr`. For example, (FP2 + Fk2) sinθ = 120 against Fr = 150 gives 150.
					Hrp = "max[( FP2 + Fk2) sinθ, Fr]"; ;
					Hap1 = " FP1 + Ff1 + Fk1";
					Hap2 = "FP2 + Fk2 ";
					Hrp1 = " 0";
					Hrp2 = "0";
					CalcT_27a(b_GenRpt);
				}
				else
				{
					Hap ="max [FP1cosθ, FP2] - min[FP1cosθ , FP2]  + Ff1cosθ   +   max [Fk1cosθ ,  Fk2 ] - 0.5  min [Fk1 cosθ ,  Fk2]";
					Hrp ="max[ ( Fp1+ Fk1+Ff1 )sinθ, Fr]";
					Hap1 = " FP1 + Ff1 + Fk1";
					Hap2 = "FP2 + Fk2 ";
					Hrp1 = " 0";
					Hrp2 = "Fr";
					CalcT_27b(b_GenRpt);
				}
			}
			else if (method == "4_28")
			{
				if (Loc == 0)
				{

					// Code 4_28 has no Ff terms. It uses only the pressure difference and the Fk
					// pair with the 0.5 factor, and `Fr` appears in both `Hrp1` and `Hrp2`.
					Hap =  "max [FP1, FP2 cosθ] - min[FP1, FP2 cosθ] +  max [Fk1 ,  Fk2 cosθ] - 0.5  min [Fk1 ,  Fk2 cosθ]";
					Hrp =  " max [Fr , (FP 2+ Fk2) sinθ ]";
					Hap1 = " FP1 + Fk1 ";
					Hap2 = "FP2 +  Fk2";
					Hrp1 = "Fr";
					Hrp2 = "Fr";
					CalcT_28a(b_GenRpt);
				}
				else
				{

					Hap = "max [FP1cosθ, FP2] - min[FP1cosθ , FP2] + max [Fk1cosθ ,  Fk2 ] - 0.5  min [Fk1 cosθ ,  Fk2]";
					Hrp =  "max [Fr , (FP1 + Fk1) sinθ ]";
					Hrp = " max [Fr , (FP 2+ Fk2) sinθ ]";
					Hap1 = " FP1 + Fk1 ";
					Hap2 = "FP2 +  Fk2";
					Hrp1 = "Fr";
					Hrp2 = "Fr";
					CalcT_28b(b_GenRpt);
				}
			}
			else if (method == "4_29")
			{
				if (Loc == 0)
				{
					Hap =  "max [FP1, FP2 cosθ]-  min[FP1, FP2 cosθ] +max [Ff1 , Ff2 cosθ ]-0.7 min[Ff1 , Ff2 cosθ ]+  max [Fk1 ,  Fk2 cosθ] - 0.5  min [Fk1 ,  Fk2 cosθ]";
					Hrp = "( FP2 + Ff2 + Fk2) sinθ";
					Hap1 = "FP1 + Ff1 + Fk1";
					Hap2 = "FP2 + Ff1 + Fk2";
					Hrp1 = "0";
					Hrp2 = "0";
					CalcT_29a(b_GenRpt);
				}
				else
				{
					Hap =  "max [FP1cosθ, FP2]- min[FP1cosθ, FP2 ] +  max [Ff1 cosθ  , Ff2]-0.7 min[Ff1 cosθ , Ff2 ]+  max [Fk1 cosθ ,  Fk2] - 0.5  min [Fk1cosθ ,  Fk2 ]";
					Hrp = "( FP1 + Ff1 + Fk1) sinθ";
					Hap1 = "FP1 + Ff1 + Fk1";
					Hap2 = "FP2 + Ff1 + Fk2";
					Hrp1 = "0";
					Hrp2 = "0";
					CalcT_29b(b_GenRpt);
				}
			}
			else if (method == "5_30")
			{
				if (Loc == 0)
				{
						// The full-width parentheses are part of the literal display text and are
						// stored unchanged in `Hap`.
						Hap = "max[（FP 1+Fk1）,（FP 2 cosθ+Fk2 cosθ）] ";
						Hrp = "max[  ( FP2 +  Fk2) sinθ,Fr]"; ;
						Hap1 = " FP1 + Fk1";
						Hap2 = "FP2 +  Fk2";
						Hrp1 = "Fr";
						Hrp2 = "Fr";
						CalcT_30a(b_GenRpt);
				}
				else
				{
						Hap = "max[（FP 1 cosθ+Fk1cosθ）,（FP 2+ Fk2）]";
						Hrp ="max[  ( FP1 + Fk1) sinθ,Fr]";
						Hap1 = " FP1 + Fk1";
						Hap2 = "FP2 +  Fk2";
						Hrp1 = "Fr";
						Hrp2 = "Fr";
						CalcT_30b(b_GenRpt);

				}
			}
			else if (method == "5_31" ||method == "5_32")
			{
				if (Loc == 0)
				{
					// Codes 5_31 and 5_32 take a plain max of each pair, with no subtraction of
					// the smaller value. For example, max[FP1 = 400, FP2 cosθ = 350] is 400.
					Hap = "max [FP1, FP2 cosθ]+  Ff2 cosθ +  max [Fk1 ,  Fk2 cosθ]";
					Hrp = "max[  ( FP2 + Ff2 + Fk2) sinθ,Fr]";
					Hap1 = "FP1 + Fk1";
					Hap2 = "FP 2+ Ff1 + Fk2";
					Hrp1 = "Fr";
					Hrp2 = "0";
					CalcT_31a(b_GenRpt);
				}
				else
				{
					Hap = "max[FP 1 cosθ,FP 2] +  Ff2  +  max [Fk1cosθ ,  Fk2 ]";
					Hrp = "max[  ( FP1 +  Fk1) sinθ,Fr]";
					Hap1 = "FP1 + Fk1";
					Hap2 = "FP 2+ Ff1 + Fk2";
					Hrp1 = "Fr";
					Hrp2 = "0";
					CalcT_31b(b_GenRpt);
				}

			}
			else if (method == "5_33" || method == "5_34")
			{
				if (Loc == 0)
				{
					Hap = "max[FP 1,FP 2 cosθ] +  Ff1 +  max [Fk1 ,  Fk2 cosθ]";
					Hrp = "max[  ( FP 2+  Fk2) sinθ,Fr]";
					Hap1 = "FP1 + Ff1 + Fk1";
					Hap2 = "FP + Fk2";
					Hrp1 = "0";
					Hrp2 = "Fr";
					CalcT_33a(b_GenRpt);
				}
				else
				{
					Hap = "max[FP 1cosθ,FP 2 ] +  Ff1cosθ +  max [Fk1cosθ ,  Fk2 ]";
					Hrp = "max[  ( FP1 +  Fk1+ Ff1) sinθ,Fr]";
					Hap1 = "FP1 + Ff1 + Fk1";
					Hap2 = "FP + Fk2";
					Hrp1 = "0";
					Hrp2 = "Fr";

					CalcT_33b(b_GenRpt);
				}

			}
			else if (method == "5_35" || method == "5_36")
			{
				if (Loc == 0)
				{
					Hap = "max[（FP 1+Fk1）,（FP 2 cosθ+ Fk2 cosθ）] + max [Ff1 , Ff2 cosθ ]-0.7 min[Ff1 , Ff2 cosθ ]";
					Hrp = "max[  ( FP 2+  Fk2+Ff2) sinθ,Fr]";
					Hap1 = "FP1+ Ff1 + Fk";
					Hap2 = "FP2+ Ff2 + Fk2";
					Hrp1 = "0";
					Hrp2 = "0";
					CalcT_35a(b_GenRpt);
				}
				else
				{
					Hap = "max[（FP 1cosθ+Fk1cosθ）,（FP 2+Fk2）] +  max [Ff1cosθ , Ff2  ]-0.7 min[Ff1cosθ , Ff2  ]";
					Hrp = "max[  ( FP1 +  Fk1+ Ff1) sinθ,Fr]";
					Hap1 = "FP1+ Ff1 + Fk";
					Hap2 = "FP2+ Ff2 + Fk2";
					Hrp1 = "0";
					Hrp2 = "0";
					CalcT_35b(b_GenRpt);
				}

			}

			// The record is appended to `forces` on every call, so each call adds exactly one
			// entry. `FF1` and `FF2` are stored as `FK1` and `FK2`, and the H values are copied as
			// they stand after the branch's routine has run.
			CalForce f= new CalForce();
            forces.Add(f);
            f.FK1 = FF1;
            f.FK2 = FF2;
            f.HA = HA;
            f.HAS = HAS;
            f.HR = HR;
            f.HRS = HRS;
            f.HA1 = HA1;
            f.HAS1 = HAS1;
            f.HR1 = HR1;
            f.HA2 = HA2;
            f.HAS2 = HAS2;
            f.HR2 = HR2;


        }
		/// <summary>
		/// Follows the same dispatch pattern as `Force_Calc_ReportTT`, using a different code set
		/// and the `CalcF_*` routines. It does not touch `sTemplate`, so the template from any
		/// earlier call stays in place.
		/// </summary>
		public void Force_Calc_ReportF(int b_GenRpt)
		{

		

			// Most formulas here start from a plain FP1 or FP2 term and then add Ff pairs (0.7
			// factor) and Fk pairs (0.5 factor). For example, FP1 = 300, Ff1 = 50 and Ff2 cosθ =
			// 30 give 300 + 50 - 21 = 329 before the Fk part is added.
			if ((method == "1_1"))
			{
				if (Loc == 0)
				{
					Hap =" FP1+   max [Ff1 , Ff2 cosθ ]-0.7 min[Ff1 , Ff2 cosθ ]+max [Fk1 ,  Fk2 cosθ] - 0.5  min [Fk1 ,  Fk2 cosθ]";
					Hrp	="(Ff 2+ Fk2) sinθ"; 
					CalcF_1a(b_GenRpt);

				}
				else
				{

					Hap = "FP1cosθ +   max [Ff1cosθ , Ff2  ]-0.7 min[Ff1 cosθ , Ff2 ]+max [Fk1cosθ ,  Fk2 ] - 0.7  min [Fk1 cosθ ,  Fk2]";
					Hrp=" (FP1 + Ff 1+Fk1) sinθ ";
					CalcF_1b(b_GenRpt);
				}
			}
			else if ((method == "1_2"))
			{
				if (Loc == 0)
				{

					Hap = "FP1+   Ff2cosθ+max [Fk1 ,  Fk2 cosθ] - 0.5  min [Fk1 ,  Fk2 cosθ]";
					Hrp = "（Fk2+ Ff2） sinθ";
					CalcF_2a(b_GenRpt);
				}
				else
				{

					Hap = "FP1cosθ+   Ff2+max [Fk1cosθ ,  Fk2 ] - 0.5  min [Fk1cosθ ,  Fk2 ]";
					Hrp = " ( FP1+ Fk1) sinθ";


					CalcF_2b(b_GenRpt);
				}
			}
			else if ((method == "1_3"))
			{
				if (Loc == 0)
				{
					Hap = "FP1+  Ff1 +max [Fk1 ,  Fk2 cosθ] - 0.5  min [Fk1 ,  Fk2 cosθ]";
					Hrp = "Fk2 sinθ";
					CalcF_3a(b_GenRpt);
				}
				else
				{
					Hap = " FP1 cosθ +  Ff2+max [Fk1cosθ ,  Fk2 ] - 0.5  min [Fk1 cosθ ,  Fk2]";
					Hrp = "( Fp1+ Fk1) sinθ";

					CalcF_3b(b_GenRpt);
				}
			}
			else if ((method == "1_4"))
			{
				if (Loc == 0)
				{

					Hap = " FP1+max [Fk1 ,  Fk2 cosθ] - 0.5  min [Fk1 ,  Fk2 cosθ]";
					Hrp= " Fk2sinθ";
					CalcF_4a(b_GenRpt);
				}
				else
				{
					Hap = " FP1+max [Fk1cosθ ,  Fk2 ] - 0.5  min [Fk1cosθ ,  Fk2 ]";
					Hrp = " Fk1sinθ";
					CalcF_4b(b_GenRpt);
				}
			}
			else if ((method == "2_5"))
			{
				if (Loc == 0)
				{

					// In the "2_" codes of this method, Fc1 is paired with Fk2 inside the 0.5
					// max/min term. For example, Fc1 = 90 and Fk2 cosθ = 60 give 90 - 30 = 60.
					Hap= " FP1+   max [Ff1 , Ff2 cosθ ]-0.7 min[Ff1 , Ff2 cosθ ]+max [Fc1 ,  Fk2 cosθ] - 0.5  min [Fc1 ,  Fk2 cosθ]";
					Hrp = " (Ff 2+ Fk2) sinθ"; 
					CalcF_5a(b_GenRpt);
				}
				else
				{

					Hap = " FP1cosθ +   max [Ff1cosθ , Ff2  ]-0.7 min[Ff1 cosθ , Ff2 ]+max [Fc1cosθ ,  Fk2 ] - 0.5  min [Fc1 cosθ ,  Fk2]";
					Hrp =" (FP1 + Ff 1+Fc1) sinθ ";
					CalcF_5b(b_GenRpt);
				}
			}
			else if ((method == "2_6"))
			{
				if (Loc == 0)
				{

					Hap = "FP1+   Ff1+max [Fc1 ,  Fk2 cosθ] - 0.5  min [Fc1 ,  Fk2 cosθ]";
					Hrp = "Fk2 sinθ";
					CalcF_6a(b_GenRpt);

				}
				else
				{
					Hap = " FP1cosθ+   Ff1cosθ+max [Fc1cosθ ,  Fk2 ] - 0.5  min [Fc1cosθ ,  Fk2 ] ";
					Hrp = "( FP1 + Ff1 + Fc1) sinθ";

					CalcF_6b(b_GenRpt);
				}
			}
				else if (method=="2_7")
			{
				if (Loc == 0)
				{
					Hap = " FP1+  Ff2 cosθ +max [Fc1 ,  Fk2 cosθ] - 0.5  min [Fc1 ,  Fk2 cosθ]";
					Hrp = "( Ff2 + Fk2) sinθ";
					CalcF_7a(b_GenRpt);
				}
				else
				{
					Hap = " FP1 cosθ +  Ff2+max [Fc1cosθ ,  Fk2 ] - 0.5  min [Fc1 cosθ ,  Fk2]";
					Hrp = "( Fp1+ Fc1) sinθ";
					CalcF_7b(b_GenRpt);
				}
			}
			else if ((method == "2_8"))
			{
				if (Loc == 0)
				{

					Hap = " FP1+max [Fc1 ,  Fk2 cosθ] - 0.5  min [Fc1 ,  Fk2 cosθ]";
					Hrp = " Fk2sinθ";
					CalcF_8a(b_GenRpt);
				}
				else
				{

					Hap = " FP1+max [Fc1 ,  Fk2 cosθ] - 0.5  min [Fc1 ,  Fk2 cosθ]";
					Hrp = "（Fc1+FP1）sinθ";
					CalcF_8b(b_GenRpt);
				}
			}
			else if (method == "3_9" || method == "3_10")
			{
				// Only the "3_" codes in this method read `bra.Fea` and `bra.Fer`, so these are
				// the only branches that need `bra` to be set.
				if (Loc == 0)
				{

					Hap = "max [Ff1 , Ff2 cosθ ]-0.7 min[Ff1 , Ff2 cosθ ]+max [Fea ,  Fk2 cosθ] - 0.5  min [Fea ,  Fk2 cosθ]";

					Hrp = "(Ff 2+ Fk2) sinθ ";
					CalcF_9a(b_GenRpt, bra.Fea, bra.Fer);
				}
				else
				{
					Hap = "max [Ff1cosθ  , Ff2 ]-0.7 min[Ff1cosθ , Ff2  ]+max [Fea ,  Fk2 ] - 0.5  min [Fea ,  Fk2]";
					Hrp = "Ff 1 sinθ +Fer";
					CalcF_9b(b_GenRpt, bra.Fea, bra.Fer);
				}
			}
			else if ((method == "3_11" || method == "3_12" || method == "3_12"))
			{
				if (Loc == 0)
				{
					// Both `Loc` variants of the 3_11/3_12 codes write identical formula strings.
					// Only the routine called, `CalcF_10a` or `CalcF_10b`, differs.
					Hap = "Ff2 +max [ Fk1cosθ  ，Fea] - 0.5  min  [ Fk1 cosθ ，Fea] ";
					Hrp = "Fer+Fk1sinθ ";
					CalcF_10a(b_GenRpt, bra.Fea, bra.Fer);
				}
				else
				{
					Hap = "Ff2 +max [ Fk1cosθ  ，Fea] - 0.5  min  [ Fk1 cosθ ，Fea] ";
					Hrp = "Fer+Fk1sinθ ";
					CalcF_10b(b_GenRpt, bra.Fea, bra.Fer);
				}
			}
			else if (method == "1_13")
			{
				if (Loc == 0)
				{
					Hap = "FP2cosθ +   max [ Ff1，Ff2cosθ,  ]-0.7 min[ Ff1，Ff2 cosθ, ]+max [ Fk1，Fk2cosθ   ] - 0.5 min [ Fk1，Fk2 cosθ, ]";
					Hrp = " (FP2 + Ff 2+Fk2) sinθ  ";
					CalcF_11a(b_GenRpt);
				}
				else
				{
					Hap = "FP2+   max [ Ff1 cosθ ，Ff2 ]-0.7 min[ Ff1 cosθ ，Ff2 ]+max [Fk1 cosθ,  Fk2 ] - 0.5  min [ Fk1 cosθ，Fk2  ]";
					Hrp = "(Ff 1+ Fk1) sinθ ";
					CalcF_11b(b_GenRpt);
				}
			}
			else if (method == "1_14")
			{
				if (Loc == 0)
				{
					Hap = "FP2cosθ+   Ff1+max [Fk1 ，Fk2cosθ   ] - 0.5  min [ Fk1，Fk2cosθ  ] ";
					Hrp = "( FP2+ Fk2) sinθ";
					CalcF_12a(b_GenRpt);
				}
				else
				{
					Hap = "FP2+   Ff1cosθ+max [Fk1 cosθ ,  Fk2] - 0.5  min [Fk1 cosθ ,  Fk2]";
					Hrp = "（Fk1+ Ff1） sinθ";
					CalcF_12b(b_GenRpt);
				}
			}
			else if (method == "1_15")
			{
				if (Loc == 0)
				{
					// Here, with `Loc == 0`, the Fk pair is written as max[Fk2 cosθ, Fk1]. The
					// cosθ stays on the side-2 value, as in the other `Loc == 0` branches.
					Hap = "FP2 cosθ +  Ff2 cosθ+max [Fk2cosθ ,  Fk1 ] - 0.5  min [Fk2 cosθ ,  Fk1]";
					Hrp = "( Fp2+  Ff2+ Fk2 ) sinθ";
					CalcF_13a(b_GenRpt);
				}
				else
				{
					Hap = "FP2+  Ff2 +max [Fk1cosθ ,  Fk2 ] - 0.5  min [Fk1 cosθ ,  Fk2]";
					Hrp = "Fk1 sinθ";
					CalcF_13b(b_GenRpt);
				}
			}
			else if (method == "1_16")
			{
				if (Loc == 0)
				{
					Hap = " FP2+max [Fk2cosθ ,  Fk1 ] - 0.5  min [Fk2cosθ ,  Fk1 ]";
					Hrp = " Fk2sinθ";
					CalcF_14a(b_GenRpt);
				}
				else
				{
					Hap = "FP2+max [Fk2 ,  Fk1 cosθ] - 0.5  min [Fk2,  Fk1 cosθ]";
					Hrp = "Fk1sinθ";
					CalcF_14b(b_GenRpt);
				}
			}
			else if (method == "2_17")
			{
				if (Loc == 0)
				{

					// The "2_" codes from 2_17 on pair Fk1 with Fc2 rather than Fc1 with Fk2. For
					// example, Fk1 = 70 and Fc2 cosθ = 50 give 70 - 25 = 45.
					Hap = "FP2cosθ +   max [ Ff1 ，Ff2cosθ, ]-0.7 min[ Ff1，Ff2 cosθ, ]+max [  Fk1，Fc2cosθ,] - 0.5  min [Fk1，Fc2cosθ   ]";
					Hrp= " (FP2+ Ff 2+Fc2) sinθ";
					CalcF_15a(b_GenRpt);
				}
				else
				{

					Hap = " FP2+   max [Ff1cosθ  , Ff2 ]-0.7 min[Ff1cosθ , Ff2  ]+max [Fk1 cosθ，Fc2   ] - 0.5  min [Fk1 cosθ，Fc2 ]";
					Hrp = " (Ff 1+ Fk1) sinθ";
					CalcF_15b(b_GenRpt);
				}
			}
			else if (method == "2_18")
			{
				if (Loc == 0)
				{
					Hap = "FP2cosθ+   Ff2cosθ+max [Fk1，Fc2 cosθ   ] - 0.5  min [  Fk1，Fc2cosθ ]";
					Hrp = " ( FP2 + Ff2 + Fc2) sinθ";
					CalcF_16a(b_GenRpt);
				}
				else
				{
					Hap = " FP2 +   Ff2+max [ Fk1cosθ ，Fc2  ] - 0.5  min [ Fk1cosθ，Fc2,  ] ";
					Hrp = "Fk1 sinθ ";
					CalcF_16b(b_GenRpt);
				}
			}
			else if (method == "2_19")
			{
				if (Loc == 0)
				{
					Hap = "FP2 cosθ +  Ff1+max [ Fk1, Fc2cosθ ] - 0.5  min [ Fk1，Fc2 cosθ  ]";
					Hrp = " ( Fp2+ Fc2) sinθ";
					CalcF_17a(b_GenRpt);
				}
				else
				{
					Hap = "FP2+  Ff1 cosθ +max [ Fk1 cosθ，Fc2  ] - 0.5  min [Fk1cosθ，Fc2  ]";
					Hrp = "( Ff1 + Fk1) sinθ";
					CalcF_17b(b_GenRpt);
				}
			}
			else if (method == "2_20")
			{
				if (Loc == 0)
				{
					Hap = " FP2 cosθ+max [ Fk1，Fc2 cosθ , ] - 0.5  min [ Fk1，Fc2cosθ   ] ";
					Hrp = "（Fc2+FP2）sinθ";
					CalcF_18a(b_GenRpt);
				}
				else
				{
					Hap = "FP2+max [ Fk1 cosθ，Fc2, ] - 0.5  min [Fk1 cosθ ,Fc2  ]";
					Hrp = "Fk1sinθ";
					CalcF_18b(b_GenRpt);
				}
			}

			// As in `Force_Calc_ReportTT`, a record is appended whether or not a code matched.
			// When no code matched, the record repeats the field values left from earlier work.
			CalForce f = new CalForce();
			forces.Add(f);
			f.FK1 = FF1;
			f.FK2 = FF2;
			f.HA = HA;
			f.HAS = HAS;
			f.HR = HR;
			f.HRS = HRS;
			f.HA1 = HA1;
			f.HAS1 = HAS1;
			f.HR1 = HR1;
			f.HA2 = HA2;
			f.HAS2 = HAS2;
			f.HR2 = HR2;

		}




	}
}
