/*
 * Holds the input forces, case selectors and result values for one piping force calculation.
 * Force_Calc_Report picks a calculation case from the method string and Loc. For each case it
 * stores readable formula text in Hap and Hrp, and for the 4_ and 5_ cases also in Hap1, Hap2,
 * Hrp1 and Hrp2. It then calls the matching Calc_ method with the report flag and appends to
 * forces a CalForce record of the current inputs and results. Callers set method, Loc and the
 * input forces before calling, and also bra for the 3_ cases, whose Calc_ methods receive bra.Fea
 * and bra.Fer.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using Login;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows.Forms;

namespace RaldaVel
{
    public partial class piperun
    {
        /// <summary>
        /// Input values named like the FP, Fk and Ff terms of the formula text, with 1 or 2 for the
        /// side. Force_Calc_Report does not assign them itself. It copies all six into the CalForce
        /// record after the selected Calc_ call.
        /// </summary>
        public double FP1;

        public double FP2;

        public double FK1;

        public double FK2;

        public double FF1;

        public double FF2;

        /// <summary>
        /// Result values, all starting at 0.0. Force_Calc_Report never assigns them directly, so
        /// the record gets whatever the chosen Calc_ method or an earlier caller left here. It gets
        /// 0.0 when nothing wrote them.
        /// </summary>
        public double HA = 0.0;

        public double HR = 0.0;

        public double HAS = 0.0;

        public double HRS = 0.0;

        /// <summary>
        /// Per-side results, copied into CalForce together with HAS1, HR1, HA2, HAS2 and HR2. They
        /// keep their values between calls unless a Calc_ method overwrites them.
        /// </summary>
        public double HA1 = 0.0;

        public double HA2 = 0.0;

        public double HR1 = 0.0;

        public double HR2 = 0.0;

        public double HAS1 = 0.0;

        public double HAS2 = 0.0;

        public int index { get; set; }
        public string nodeNum { get; set; }

        public double Angle { get; set; }

        public double Pre { get; set; }   //内压

        public double Fr { get; set; } //安全阀作用力

        public double alfa { get; set; }

        /// <summary>
        /// Only its Fea and Fer values are read here. They are passed as arguments to the Calc_
        /// methods of the 3_14 to 3_25 cases, so they must be set before Force_Calc_Report runs.
        /// </summary>
        public pipeBracket bra = new pipeBracket();//吊架

        public List<PipeCalBCQ> pipes = new List<PipeCalBCQ>(); //导向数据
        /// <summary>
        /// Gains one CalForce on every Force_Calc_Report call, even when method matches no case.
        /// Nothing here clears it, so repeated calls on one instance pile up records.
        /// </summary>
        public List<CalForce> forces = new List<CalForce>();

        public double t1 { get; set; }

        public double t0 { get; set; }

        public string method { get; set; }

        public int Loc { get; set; }

        /// <summary>
        /// Read once from RunPipeBase.PipeBase.SJXS when the instance is constructed. A later
        /// change to that shared value does not reach an existing piperun.
        /// </summary>
        private double SJXS = RunPipeBase.PipeBase.SJXS; //考虑支吊架刚度差异的折减系数,可取1.0，1.2，见规范TSG R0002S.9.3.3.2

        /// <summary>
        /// Formula text for the selected case, assigned just before the Calc_ call. When method
        /// matches no case, this keeps the text from the previous call, or stays empty on a new
        /// instance.
        /// </summary>
        public string Hap = "";

        public string Hrp = "";

        /// <summary>
        /// Per-side formula text, assigned only in the 4_ and 5_ branches. A 1_, 2_ or 3_ case run
        /// later on the same instance leaves the earlier per-side strings in place.
        /// </summary>
        public string Hap1 = "";
        public string Hrp1 = "";
        public string Hap2 = "";
        public string Hrp2 = "";
        public string rtfstr = "";
        /// <summary>
        /// Overwritten with a fixed template file name at the start of every Force_Calc_Report
        /// call, so a value set before the call does not survive it.
        /// </summary>
        public string sTemplate { get; set; }
        public piperun() { }
        /// <summary>
        /// b_GenRpt is not read here; it is handed unchanged to whichever Calc_ method is chosen.
        /// Several method keys share one pair of Calc_ methods, for example 2_10, 2_11 and 2_12 all
        /// run Calc_10a or Calc_10b. A method string matching no branch runs no calculation, but a
        /// record is still appended.
        /// </summary>
        public void Force_Calc_Report(int b_GenRpt)
        {
            sTemplate = "ExpBellow_Type_0X.rtf";

            if (method == "1_1")
            {
                // Loc 0 takes the a variant, whose formula text puts cosθ on the side 2 terms. Any
                // other Loc value, including negative ones, takes the b variant, which moves cosθ
                // to the side 1 terms.
                if (Loc == 0)
                {
                    // As written, max[FP1, FP2 cosθ] - min[FP1, FP2 cosθ] is the absolute
                    // difference of the two terms. With FP1 = 10, FP2 = 8 and θ = 60°, FP2 cosθ =
                    // 4, giving 10 - 4 = 6. The Fk pair keeps the larger term and subtracts half
                    // the smaller: Fk1 = 6 and Fk2 cosθ = 2 give 6 - 1 = 5.
                    Hap = "max [FP1, FP2 cosθ] - min[FP1, FP2 cosθ] +  max [Fk1 ,  Fk2 cosθ] - 0.5  min [Fk1 ,  Fk2 cosθ]";
                    // The radial text takes the larger of the sinθ component and Fr. With FP2 +
                    // Fk2 = 12, θ = 30° and Fr = 5, that is max(6, 5) = 6.
                    Hrp = "max [ (FP 2+ Fk2) sinθ ，Fr ]";

                    Calc_1a(b_GenRpt);
                }
                else
                {
                    Hap = "max [FP1cosθ, FP2] - min[FP1cosθ , FP2] + max [Fk1cosθ ,  Fk2 ] - 0.5  min [Fk1 cosθ ,  Fk2]";
                    Hrp = "max [(FP1 + Fk1) sinθ ，Fr ]";
                    Calc_1b(b_GenRpt);
                }
            }
            else if (method == "1_2")
            {
                if (Loc == 0)
                {
                    // The Ff pair subtracts 0.7 of the smaller term, where the Fk pair subtracts
                    // 0.5. Ff1 = 5 and Ff2 cosθ = 3 give 5 - 2.1 = 2.9.
                    Hap = "max [FP1, FP2 cosθ]- min[FP1, FP2 cosθ]+ max [Ff1 , Ff2 cosθ ]-0.7 min[Ff1 , Ff2 cosθ ]+  max [Fk1 ,  Fk2 cosθ] - 0.5  min [Fk1 ,  Fk2 cosθ]";
                    // Unlike 1_1, 1_3 and 1_4, this radial text has no max with Fr. The same holds
                    // for the b variant below.
                    Hrp = "( FP2 + Ff2 + Fk2) sinθ";
                    Calc_2a(b_GenRpt);
                }
                else
                {
                    Hap = "max [FP1cosθ, FP2] - min[FP1cosθ, FP2 ]+  max [Ff1 cosθ  , Ff2]-0.7 min[Ff1 cosθ , Ff2 ]+  max [Fk1 cosθ ,  Fk2] - 0.5  min [Fk1cosθ ,  Fk2 ]";
                    Hrp = "( FP1 + Ff1 + Fk1) sinθ";
                    Calc_2b(b_GenRpt);
                }
            }
            else if (method == "1_3")
            {
                if (Loc == 0)
                {
                    // Here the Ff part is a single side 2 term added whole, rather than the max
                    // and 0.7 min pair used in 1_2.
                    Hap = "max [FP1, FP2 cosθ] - min[FP1, FP2 cosθ]+ Ff2 cosθ  +   max [Fk1 ,  Fk2 cosθ] - 0.5  min [Fk1 ,  Fk2 cosθ]";
                    Hrp = "max[( FP2 + Ff2 + Fk2) sinθ, Fr]";
                    Calc_3a(b_GenRpt);
                }
                else
                {
                    Hap = "max [FP1cosθ, FP2] - min[FP1cosθ , FP2]   + Ff2   +   max [Fk1cosθ ,  Fk2 ] - 0.5  min [Fk1 cosθ ,  Fk2]";
                    Hrp = "max[ ( Fp1+ Fk1) sinθ, Fr]";
                    Calc_3b(b_GenRpt);
                }
            }
            else if (method == "1_4")
            {
                if (Loc == 0)
                {
                    // Mirror of 1_3: the single Ff term comes from side 1, and the radial text
                    // leaves Ff out.
                    Hap = "max [FP1, FP2 cosθ] - min[FP1, FP2 cosθ]  +Ff1  +   max [Fk1 ,  Fk2 cosθ] - 0.5  min [Fk1 ,  Fk2 cosθ]";
                    Hrp = "max[( FP2 + Fk2) sinθ, Fr]";
                    Calc_4a(b_GenRpt);
                }
                else
                {
                    Hap = "max [FP1cosθ, FP2] - min[FP1cosθ , FP2]  + Ff1cosθ   +   max [Fk1cosθ ,  Fk2 ] - 0.5  min [Fk1 cosθ ,  Fk2]";
                    Hrp = "max[ ( Fp1+ Ff1+Fk1 )sinθ, Fr]";
                    Calc_4b(b_GenRpt);
                }
            }
            else if (method == "2_5")
            {
                // From the 2_ cases on, each side's pressure and Fk terms are summed first and
                // then the larger sum is taken. The 1_ cases instead compare the two kinds
                // separately and subtract part of the smaller.
                if (Loc == 0)
                {
                    Hap = "max[(FP 1+Fk1),(FP 2 cosθ Fk2 cosθ)]";

                    Hrp = "max[  ( FP2 +  Fk2) sinθ,Fr]";

                    Calc_5a(b_GenRpt);
                }
                else
                {
                    Hap = " max[(FP 1 cosθ+Fk1cosθ),(FP 2+Fk2)]";

                    Hrp = "max[  ( FP1 + Fk1) sinθ,Fr]";

                    Calc_5b(b_GenRpt);
                }
            }
            else if (method == "2_6" || method == "2_7")
            {
                // 2_6 and 2_7 share Calc_6a and Calc_6b and therefore one set of formula text.
                if (Loc == 0)
                {
                    Hap = "max[(FP 1 + Fk1),(FP 2 cosθ + Fk2 cosθ)]+Ff2 cosθ";

                    Hrp = "max[  ( FP2 + Ff2 + Fk2) sinθ,Fr]";

                    Calc_6a(b_GenRpt);
                }
                else
                {
                    Hap = " max[(FP 1 cosθ+Fk1cosθ),(FP 2+Fk2)] +  Ff2";

                    Hrp = "max[  ( FP1 +  Fk1) sinθ,Fr]";
                    Calc_6b(b_GenRpt);
                }
            }
            else if (method == "2_8" || method == "2_9")
            {
                // 2_8 and 2_9 share Calc_8a and Calc_8b. In the a variant the Hap text has no Ff
                // term; the b variant adds Ff1 cosθ.
                if (Loc == 0)
                {
                    Hap = " max[(FP 1+Fk1),(FP 2 cosθ+Fk2 cosθ)]";
                    Hrp = "max[  ( FP 2+  Fk2) sinθ,Fr]";
                    Calc_8a(b_GenRpt);
                }
                else
                {
                    Hap = "max[(FP 1 cosθ+Fk1cosθ),(FP 2+ Fk2)] +  Ff1 cosθ";
                    Hrp = "max[  ( FP1 +  Fk1+ Ff1) sinθ,Fr]";
                    Calc_8b(b_GenRpt);
                }
            }
            else if (method == "2_10" || method == "2_11" || method == "2_12")
            {
                // 2_10 to 2_12 reuse the 0.7 min rule for the Ff pair on top of the summed
                // pressure and Fk terms.
                if (Loc == 0)
                {
                    Hap = "max[(FP 1+Fk1),(FP 2 cosθ +Fk2 cosθ)] + max [Ff1 , Ff2 cosθ ]-0.7 min[Ff1 , Ff2 cosθ ]";
                    Hrp = "max[  ( FP 2+  Fk2+Ff2) sinθ,Fr]";

                    Calc_10a(b_GenRpt);
                }
                else
                {
                    Hap = "max[(FP 1cosθ+Fk1cosθ) ,(FP 2+Fk2)] +  max [Ff1cosθ , Ff2  ]-0.7 min[Ff1cosθ , Ff2  ]";
                    Hrp = "max[  ( FP1 +  Fk1+ Ff1) sinθ,Fr]";
                    Calc_10b(b_GenRpt);
                }
            }
            else if (method == "2_13")
            {
                if (Loc == 0)
                {
                    // 2_13 adds both Ff terms in full instead of applying the 0.7 rule. Like 1_2,
                    // its radial text has no Fr.
                    Hap = " max[(FP 1+Fk1),(FP 2 cosθ+Fk2 cosθ)] + Ff 1 + Ff2 cosθ";
                    Hrp = "( FP2  +  Ff2+ Fk2) sinθ";
                    Calc_13a(b_GenRpt);
                }
                else
                {
                    Hap = "max[(FP 1 cosθ+Fk1 cosθ),(FP 2+Fk2)] + Ff1 cosθ+ Ff2";
                    Hrp = "( FP1  +  Ff1+ Fk1) sinθ";
                    Calc_13b(b_GenRpt);
                }
            }
            else if (method == "3_14" || method == "3_15" || method == "3_16")
            {
                if (Loc == 0)
                {
                    Hap = "FP 1+ Ff2 cosθ + max [Fk1 , Fea]";
                    Hrp = " max [Fr , (Fer+Ff2sinθ)]";
                    // bra.Fea and bra.Fer are read at the moment of this call and passed by value
                    // as extra arguments. The Hap text compares Fea against the Fk term with a
                    // max, and the Hrp text adds Fer.
                    Calc_14a(b_GenRpt, bra.Fea, bra.Fer);
                }
                else
                {
                    Hap = " FP 1cosθ  + Ff2 +max [Fk1cosθ , Fea]";
                    Hrp = "max（FP1sinθ+Fk 1sinθ+Fer），Fr]";
                    Calc_14b(b_GenRpt, bra.Fea, bra.Fer);
                }
            }
            else if (method == "3_17" || method == "3_18" || method == "3_19")
            {
                if (Loc == 0)
                {
                    // Same base as 3_14 to 3_16, but the single Ff term is replaced by the Ff pair
                    // with the 0.7 min rule.
                    Hap = "FP1 + max [Ff1 , Ff2 cosθ ]-0.7 min[Ff1 , Ff2 cosθ ] + max [Fk1 , Fea]";
                    Hrp = "max [Fr , (Fer+Ff2sinθ)]";
                    Calc_17a(b_GenRpt, bra.Fea, bra.Fer);
                }
                else
                {
                    Hap = " FP 1cosθ  + max [Ff1 cosθ  , Ff2]-0.7 min[Ff1 cosθ , Ff2 ]+max [Fk1cosθ , Fea]";
                    Hrp = "max{[ ( FP1 + Ff1+Fk1) sinθ+Fer],Fr}";
                    Calc_17b(b_GenRpt, bra.Fea, bra.Fer);
                }
            }
            else if (method == "3_20" || method == "3_21" || method == "3_22")
            {
                if (Loc == 0)
                {
                    // The 3_20 to 3_25 cases build on FP2 and Fk2, where 3_14 to 3_19 build on FP1
                    // and Fk1. The side that carries cosθ swaps with it.
                    Hap = "FP 2cosθ  + Ff1 +max [Fk2cosθ , Fea]";
                    Hrp = "max（FP2sinθ+Fk2 sinθ+Fer），Fr]";
                    Calc_20a(b_GenRpt, bra.Fea, bra.Fer);
                }
                else
                {
                    Hap = "FP2+ Ff1cosθ + max [Fk2 , Fea]";
                    Hrp = "max [Fr , (Fer+Ff1sinθ)]";
                    Calc_20b(b_GenRpt, bra.Fea, bra.Fer);
                }
            }
            else if (method == "3_23" || method == "3_24" || method == "3_25")
            {
                if (Loc == 0)
                {
                    Hap = "FP2cosθ  + max [Ff1 , Ff2 cosθ ]-0.7 min[Ff1 , Ff2 cosθ ]  +max [Fk2cosθ , Fea]";
                    Hrp = "max[（FP2sinθ+Fk2 sinθ+Fer），Fr]";
                    Calc_23a(b_GenRpt, bra.Fea, bra.Fer);
                }
                else
                {
                    Hap = "FP 2+ max [Ff1cosθ , Ff2 ]-0.7 min[Ff1cosθ , Ff2  ] + max [Fk2 , Fea]";
                    Hrp = "max [Fr , (Fer+Ff1sinθ)]";
                    Calc_23b(b_GenRpt, bra.Fea, bra.Fer);
                }
            }
            else if (method == "4_26")
            {
                if (Loc == 0)
                {
                    Hap = " max [FP1, FP2 cosθ] - min[FP1, FP2 cosθ]  + Ff2 cosθ  +   max [Fk1 ,  Fk2 cosθ] - 0.5  min [Fk1 ,  Fk2 cosθ]";
                    Hrp = "max[( FP2 + Ff2 + Fk2) sinθ, Fr]";
                    // In the 4_ and 5_ cases the per-side text is filled as well. Here side 1 has
                    // no Ff term and side 2 carries Ff2, matching the Ff2 term in Hap, and only
                    // side 1 gets Fr as its radial text.
                    Hap1 = "FP1 + Fk1 ";
                    Hap2 = "FP2 + Ff2 + Fk2";
                    Hrp1 = " Fr";
                    Hrp2 = "0";
                    Calc_26a(b_GenRpt);
                }
                else
                {
                    Hap = "max [FP1cosθ, FP2] - min[FP1cosθ , FP2]   + Ff2   +   max [Fk1cosθ ,  Fk2 ] - 0.5  min [Fk1 cosθ ,  Fk2]";
                    Hrp = "max[( FP1 +Fk1) sinθ, Fr]";
                    Hap1 = "FP1 + Fk1 ";
                    Hap2 = "FP2 + Ff2 + Fk2";
                    Hrp1 = " Fr";
                    Hrp2 = "0";
                    Calc_26b(b_GenRpt);
                }
            }
            else if (method == "4_27")
            {
                if (Loc == 0)
                {
                    Hap = "max [FP1, FP2 cosθ] - min[FP1, FP2 cosθ]+Ff1  +   max [Fk1 ,  Fk2 cosθ] - 0.5  min [Fk1 ,  Fk2 cosθ]";
                    Hrp = "max[( FP2 + Fk2) sinθ, Fr]";
                    // Mirror of 4_26: the Ff term moves to side 1 and Fr moves to the side 2
                    // radial text.
                    Hap1 = " FP1 + Ff1 + Fk1";
                    Hap2 = "FP2 + Fk2 ";
                    Hrp1 = " 0";
                    Hrp2 = "Fr";
                    Calc_27a(b_GenRpt);
                }
                else
                {
                    Hap = "max [FP1cosθ, FP2] - min[FP1cosθ , FP2]  + Ff1cosθ   +   max [Fk1cosθ ,  Fk2 ] - 0.5  min [Fk1 cosθ ,  Fk2]";
                    Hrp = "max[ ( Fp1+ Fk1+Ff1 )sinθ, Fr]";
                    Hap1 = " FP1 + Ff1 + Fk1";
                    Hap2 = "FP2 + Fk2 ";
                    Hrp1 = " 0";
                    Hrp2 = "Fr";
                    Calc_27b(b_GenRpt);
                }
            }
            else if (method == "4_28")
            {
                if (Loc == 0)
                {
                    Hap = "max [FP1, FP2 cosθ] - min[FP1, FP2 cosθ] +  max [Fk1 ,  Fk2 cosθ] - 0.5  min [Fk1 ,  Fk2 cosθ]";
                    Hrp = " max [Fr , (FP 2+ Fk2) sinθ ]";
                    Hap1 = " FP1 + Fk1 ";
                    Hap2 = "FP2 +  Fk2";
                    // With no Ff term in 4_28, both sides get Fr as their radial text.
                    Hrp1 = "Fr";
                    Hrp2 = "Fr";
                    Calc_28a(b_GenRpt);
                }
                else
                {
                    Hap = "max [FP1cosθ, FP2] - min[FP1cosθ , FP2] + max [Fk1cosθ ,  Fk2 ] - 0.5  min [Fk1 cosθ ,  Fk2]";
                    Hrp = "max [Fr , (FP1 + Fk1) sinθ ]";
                    Hap1 = " FP1 + Fk1 ";
                    Hap2 = "FP2 +  Fk2";
                    Hrp1 = "Fr";
                    Hrp2 = "Fr";
                    Calc_28b(b_GenRpt);
                }
            }
            else if (method == "4_29")
            {
                if (Loc == 0)
                {
                    Hap = "max [FP1, FP2 cosθ]-  min[FP1, FP2 cosθ] +max [Ff1 , Ff2 cosθ ]-0.7 min[Ff1 , Ff2 cosθ ]+  max [Fk1 ,  Fk2 cosθ] - 0.5  min [Fk1 ,  Fk2 cosθ]";
                    Hrp = "( FP2 + Ff2 + Fk2) sinθ";
                    Hap1 = "FP1 + Ff1 + Fk1";
                    Hap2 = "FP2 + Ff1 + Fk2";
                    // 4_29 sets both per-side radial texts to 0, matching its Hrp text, which has
                    // no Fr term.
                    Hrp1 = "0";
                    Hrp2 = "0";

                    Calc_29a(b_GenRpt);
                }
                else
                {
                    Hap = "max [FP1cosθ, FP2]- min[FP1cosθ, FP2 ] +  max [Ff1 cosθ  , Ff2]-0.7 min[Ff1 cosθ , Ff2 ]+  max [Fk1 cosθ ,  Fk2] - 0.5  min [Fk1cosθ ,  Fk2 ]";
                    Hrp = "( FP1 + Ff1 + Fk1) sinθ";
                    Hap1 = "FP1 + Ff1 + Fk1";
                    Hap2 = "FP2 + Ff1 + Fk2";
                    Hrp1 = "0";
                    Hrp2 = "0";
                    Calc_29b(b_GenRpt);
                }
            }
            else if (method == "5_30")
            {
                if (Loc == 0)
                {
                    Hap = "max[（FP 1+Fk1）,（FP 2 cosθ+Fk2 cosθ）] ";
                    Hrp = "max[  ( FP2 +  Fk2) sinθ,Fr]";
                    // 5_30 has no Ff terms, so both per-side radial texts are Fr, as in 4_28.
                    Hap1 = " FP1 + Fk1";
                    Hap2 = "FP2 +  Fk2";
                    Hrp1 = "Fr";
                    Hrp2 = "Fr";
                    Calc_30a(b_GenRpt);
                }
                else
                {
                    Hap = "max[（FP 1 cosθ+Fk1cosθ）,（FP 2+ Fk2）]";
                    Hrp = "max[  ( FP1 + Fk1) sinθ,Fr]";
                    Hap1 = " FP1 + Fk1";
                    Hap2 = "FP2 +  Fk2";
                    Hrp1 = "Fr";
                    Hrp2 = "Fr";
                    Calc_30b(b_GenRpt);
                }
            }
            else if (method == "5_31" || method == "5_32")
            {
                if (Loc == 0)
                {
                    // 5_31 and 5_32 share Calc_31a and Calc_31b. This Hap text drops the min
                    // subtraction and simply adds the larger pressure term, the Ff term and the
                    // larger Fk term.
                    Hap = "max [FP1, FP2 cosθ]+  Ff2 cosθ +  max [Fk1 ,  Fk2 cosθ]";
                    Hrp = "max[  ( FP2 + Ff2 + Fk2) sinθ,Fr]";
                    Hap1 = "FP1 + Fk1";
                    Hap2 = "FP 2+ Ff1 + Fk2";
                    Hrp1 = "Fr";
                    Hrp2 = "0";

                    Calc_31a(b_GenRpt);
                }
                else
                {
                    Hap = "max[FP 1 cosθ,FP 2] +  Ff2  +  max [Fk1cosθ ,  Fk2 ]";
                    Hrp = "max[  ( FP1 +  Fk1) sinθ,Fr]";
                    Hap1 = "FP1 + Fk1";
                    Hap2 = "FP 2+ Ff1 + Fk2";
                    Hrp1 = "Fr";
                    Hrp2 = "0";
                    Calc_31b(b_GenRpt);
                }
            }
            else if (method == "5_33" || method == "5_34")
            {
                if (Loc == 0)
                {
                    // Mirror of 5_31 and 5_32: the single Ff term comes from side 1, and Fr moves
                    // to the side 2 radial text.
                    Hap = "max[FP 1,FP 2 cosθ] +  Ff1 +  max [Fk1 ,  Fk2 cosθ]";
                    Hrp = "max[  ( FP 2+  Fk2) sinθ,Fr]";
                    Hap1 = "FP1 + Ff1 + Fk1";
                    Hap2 = "FP + Fk2";
                    Hrp1 = "0";
                    Hrp2 = "Fr";
                    Calc_33a(b_GenRpt);
                }
                else
                {
                    Hap = "max[FP 1cosθ,FP 2 ] +  Ff1cosθ +  max [Fk1cosθ ,  Fk2 ]";
                    Hrp = "max[  ( FP1 +  Fk1+ Ff1) sinθ,Fr]";
                    Hap1 = "FP1 + Ff1 + Fk1";
                    Hap2 = "FP + Fk2";
                    Hrp1 = "0";
                    Hrp2 = "Fr";
                    Calc_33b(b_GenRpt);
                }
            }
            else if (method == "5_35" || method == "5_36")
            {
                if (Loc == 0)
                {
                    // 5_35 and 5_36 combine the summed pressure and Fk terms with the 0.7 Ff rule.
                    // Both per-side radial texts are 0.
                    Hap = "max[（FP 1+Fk1）,（FP 2 cosθ+ Fk2 cosθ）] + max [Ff1 , Ff2 cosθ ]-0.7 min[Ff1 , Ff2 cosθ ]";
                    Hrp = "max[  ( FP 2+  Fk2+Ff2) sinθ,Fr]";
                    Hap1 = "FP1+ Ff1 + Fk";
                    Hap2 = "FP2+ Ff2 + Fk2";
                    Hrp1 = "0";
                    Hrp2 = "0";
                    Calc_35a(b_GenRpt);
                }
                else
                {
                    Hap = "max[（FP 1cosθ+Fk1cosθ）,（FP 2+Fk2）] +  max [Ff1cosθ , Ff2  ]-0.7 min[Ff1cosθ , Ff2  ]";
                    Hrp = "max[  ( FP1 +  Fk1+ Ff1) sinθ,Fr]";
                    Hap1 = "FP1+ Ff1 + Fk";
                    Hap2 = "FP2+ Ff2 + Fk2";
                    Hrp1 = "0";
                    Hrp2 = "0";
                    Calc_35b(b_GenRpt);
                }
            }

            // Created and added on every call, whichever branch ran. The record therefore reflects
            // this call only through the values the fields hold at this point.
            CalForce f = new CalForce();
            forces.Add(f);

            // The inputs are copied as they stand after the Calc_ call, so any change made to them
            // during that call is what gets recorded.
            f.FK1 = FK1; f.FK2 = FK2; f.FP1 = FP1; f.FP2 = FP2; f.FF1 = FF1; f.FF2 = FF2;
            // Ten result fields are copied: the four totals and the three per-side values for each
            // side. None of them is reset afterwards, so the next call starts from these values.
            f.HA = HA; f.HAS = HAS; f.HR = HR; f.HRS = HRS; f.HA1 = HA1; f.HAS1 = HAS1; f.HR1 = HR1; f.HA2 = HA2; f.HAS2 = HAS2; f.HR2 = HR2;


        }      
     
    }
}
