/*
 * Lets the user place north-pointer blocks one after another until the point prompt returns
 * anything but OK. Each picked point is converted from UCS to WCS and passed to the base-class
 * frame lookup. When a frame block is found there, its scale sizes the inserted block and its
 * rotation is added to the attached attribute. The block and its attribute go on the layer mapped
 * to the frame key. Each new block's id is appended to the shared north list in Pipes.dwgPipes.
 */
using MxDrawXLib;

using AxMxDrawXLib;

using System.Windows.Forms;



namespace RaldaVel

{
    class ToolNorthPointer : ToolCreateAndDimBase

    {

        public ToolNorthPointer(Pipes data, AxMxDrawX ctrl)
            : base(data, ctrl)
        {
        }

        public void Run()
        {
            MxDrawUiPrPoint pointer = new MxDrawUiPrPointClass();

            pointer.message = "请点取标注放置的位置";

            pointer.isAllowNone = true;

            pointer.setUseBasePt(false);



            MCAD_McUiPrStatus ret;



            double new_scale = 1;

            double new_rotate = 0.0;

            // Loops so several pointers can be placed in one run; cancelling or giving no point,
            // which isAllowNone permits, reaches the default case and ends the tool.
            while (true)

            {

                ret = pointer.go();

                switch (ret)

                {

                    case MCAD_McUiPrStatus.McUiPrStatus_OK:

                        break;

                    default:

                        return;

                }



                // Reset on every pass so a point outside any frame gets scale 1 and no rotation
                // instead of the previous frame's values.
                new_scale = 1;

                new_rotate = 0;

                {

                    MxDrawPoint newpoint = CPoint3d.UcsToWcs(pointer.value());

                    MxDrawBlockReference frame = FindFrameAtPoint(newpoint);

                    if (frame != null)

                    {

                        new_scale = GetFrameScale(frame);

                        new_rotate = GetFrameRotation(frame);

                        GetFrameDirection(frame);

                    }



                    MxDrawDatabase db = m_mxdraw.GetDatabase() as MxDrawDatabase;

                    IMxDrawBlockTable blockTable = (IMxDrawBlockTable)db.GetBlockTable();

                    IMxDrawBlockTableRecord space = (IMxDrawBlockTableRecord)db.CurrentSpace();

                    string drawingFrameLayerName = Pipes.dwgPipes.layer["图框"]; ;

                    // The block itself is inserted with rotation 0; only the attribute below is
                    // turned by the frame rotation.
                    MxDrawBlockReference blockref = space.InsertBlock(newpoint.x, newpoint.y, "指北针", new_scale, 0) as MxDrawBlockReference;

                    blockref.Layer = drawingFrameLayerName;



                    IMxDrawAttribute att = InsertFrame.AppendAttribute(blockref, "北", "北");

                    att.Rotation += new_rotate;

                    att.Layer = drawingFrameLayerName;



                    blockref.Position = newpoint;

                    // 记录新建的标注

                    Pipes.dwgPipes.north.Add(new ObjectId(blockref.ObjectID));

                }

            }

        }



    }

}
