/*
 * Records a parallel-branch offset for a branch pipe and marks it with a circle. The user first
 * picks a polyline that maps to a Pipe with a connect node. The parent pipe's nodes just before
 * and after that connect node give a left and a right unit direction, each with a maximum length.
 * A second pick is snapped to whichever direction it lies within 90 degrees of, and must be
 * shorter than that segment. The signed distance is stored in the pipe's Branch, any earlier
 * marker circle is erased, and a radius-2 circle is drawn at the offset point on the marker layer.
 */
using System;

using MxDrawXLib;

using AxMxDrawXLib;





namespace RaldaVel

{
    class ToolParaSubPipeCreate : ToolCreateAndDimBase {



        public ToolParaSubPipeCreate(Pipes data, AxMxDrawX ctrl)
            : base(data, ctrl)
        {

        }

        public void Run()

        {

            // Restricts picking to LWPOLYLINE entities on the heat-pipe layer.
            MxDrawResbuf rb = new MxDrawResbufClass();

            rb.AddStringEx(m_pipes.layer["热力管道"], 8);

            rb.AddStringEx("LWPOLYLINE", 5020);



            MxDrawUiPrEntity uiPi = new MxDrawUiPrEntityClass();

            uiPi.isAllowNone = true;

            uiPi.message = "请选择分支管线";

            uiPi.setFilter(rb);



            Pipe spi;

            while (true)

            {

                if (MCAD_McUiPrStatus.McUiPrStatus_OK != uiPi.go()) return;



                ObjectId id = new ObjectId((uiPi.Entity() as MxDrawEntity).ObjectID);



                // A pick is accepted only when it maps to a known Pipe whose connect node is set;
                // anything else repeats the prompt.
                if (m_pipes.id2pipe.ContainsKey(id))

                {

                    spi = m_pipes.id2pipe[id];

                    if (spi.connect != null) break;

                }



                m_mxdraw.Prompt("\n没有选择到分支管线，请重新选择");

            }



            if (spi == null) return;

            Pipe spn = spi.connect.parent;

            if (spn == null) return;



            // Position of the connect node in the parent's node list; the neighbours at index-1
            // and index+1 bound the allowed offsets.
            int index = spn.FindNodeIndex(spi.connect);

            if (index < 0) return;



            double maxLeftLength = 0;

            double maxRightLength = 0;

            CVector3d leftV = null;

            CVector3d rightV = null;

            CPoint3d connect = new CPoint3d(spi.nodes[0].vertex.position);

            // A connect node at either end of the parent has no neighbour on that side, so that
            // vector stays null and offsets that way are refused.
            if (index > 0)

            {

                leftV = CVector3d.FromXY(connect, spn.nodes[index - 1].vertex.position);

                maxLeftLength = leftV.Length();

                leftV.Normalize();

            }

            if (index < spn.nodes.Count - 1)

            {

                rightV = CVector3d.FromXY(connect, spn.nodes[index + 1].vertex.position);

                maxRightLength = rightV.Length();

                rightV.Normalize();

            }



            MxDrawUiPrPoint uiPoint = new MxDrawUiPrPointClass();

            uiPoint.isAllowNone = true;

            uiPoint.setUseBasePt(true);

            uiPoint.basePoint = CPoint3d.FromXY(CPoint3d.WcsToUcs(connect));

            uiPoint.message = "\n请点选平行分支的长度";



            CVector3d newLength = null;

            double newdist;

            while (true)

            {

                if (MCAD_McUiPrStatus.McUiPrStatus_OK != uiPoint.go()) return;



                MxDrawPoint newMxPoint = uiPoint.value();

                newLength = CVector3d.FromXY(connect, CPoint3d.UcsToWcs(newMxPoint));

                newdist = newLength.Length();

                newLength.Normalize();



                // Example: left neighbour 10 units away and a pick 4 units in a roughly left
                // direction gives a positive dot product, so newLength becomes leftV and newdist
                // becomes -4. Left offsets are stored negative and right ones positive.
                if (newdist > 0)

                {

                    // Left is tested first, so it wins when the pick lies within 90 degrees of
                    // both directions.
                    if (leftV != null && maxLeftLength > newdist)

                    {

                        if (newLength.DotProduct(leftV) > 0)

                        {

                            newLength = leftV;

                            newdist *= -1;

                            break;

                        }

                    }



                    if (rightV != null && maxRightLength > newdist)

                    {

                        if (newLength.DotProduct(rightV) > 0)

                        {

                            newLength = rightV;

                            break;

                        }

                    }

                }

                // Reached when the pick is at zero distance, not shorter than the neighbouring
                // segment, or not within 90 degrees of an available direction.
                m_mxdraw.Prompt("\n给定的长度小于2倍分支管径，请重新选择");

            }



            if (MathX.IsZero(newdist, 1e-6)) return;



            // An existing Branch is reused and its old circle erased, so the pipe keeps a single
            // marker.
            if (spi.branch != null)

            {

                if (ObjectId.IsValid(spi.branch.position))

                {

                    m_mxdraw.Erase(spi.branch.position.id);

                }

            }

            else

            {

                spi.branch = new Branch();

            }



            spi.branch.offset = newdist;

            CPoint3d newPoint = new CPoint3d(spi.connect.vertex.position);

            // Abs restores the length, since the sign only records the side; the marker goes along
            // the snapped unit direction from the connect node's vertex.
            newPoint += newLength * Math.Abs(newdist);

            MxDrawCircle center = (m_mxdraw.GetDatabase() as MxDrawDatabase).CurrentSpace().AddCircle(newPoint.x, newPoint.y, 2);

            center.Layer = m_pipes.layer["平行分支符号"];

            spi.branch.position = new ObjectId(center.ObjectID);

        }



    }

}
