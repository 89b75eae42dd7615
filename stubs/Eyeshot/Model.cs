// Stand-in for devDept Eyeshot's Model control and the types its designer code and callers use
// (an outside 3D library that cannot be had here). Written from the callers: a plain WinForms control that keeps
// the entities, layers, blocks and materials the code gives it and draws nothing more than a plain control.
// Designer settings (toolbar, grid, camera, icons...) are taken and ignored. Unlock changes nothing.
// It paints its entities plainly seen from above, and in SelectByPick mode a click selects the entity drawn there.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.Graphics
{
    public enum projectionType { Perspective }
    public enum backgroundStyleType { LinearGradient }
    public enum colorThemeType { Auto }

    public class BackgroundSettings
    {
        public BackgroundSettings(params object[] designerArgs) { }
    }

    public class Material
    {
        public Material(Color color) { }
    }
}

namespace devDept.Eyeshot
{
    public enum displayType { Rendered, Wireframe }
    public enum viewType { Trimetric }
    public enum actionType { None, SelectByPick }
    public enum mouseButtonsZPR { Left, Middle }
    public enum modifierKeys { None, Shift, Control }
    public enum rotationType { Trackball }
    public enum rotationCenterType { CursorLocation }
    public enum zoomStyleType { AtCursorLocation }
    public enum coordinateSystemPositionType { BottomLeft, TopRight }
    public enum originSymbolStyleType { Ball }

    public class Environment : Control, ISupportInitialize
    {
        public class SelectionChangedEventArgs : EventArgs { }

        public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class Model : Environment
    {
        public Model()
        {
            Entities = new EntityList(this);
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.White;
        }

        public event SelectionChangedEventHandler SelectionChanged;
        public event EventHandler<WorkCompletedEventArgs> WorkCompleted;

        public EntityList Entities { get; }
        public LayerKeyedCollection Layers { get; } = new LayerKeyedCollection();
        public List<Viewport> Viewports { get; } = new List<Viewport>();
        public Dictionary<string, Graphics.Material> Materials { get; } = new Dictionary<string, Graphics.Material>();
        public Dictionary<string, Block> Blocks { get; } = new Dictionary<string, Block>();
        public Camera Camera { get; } = new Camera();
        public ProgressBar ProgressBar { get; set; }
        public Grid Grid { get; } = new Grid();
        public OriginSymbol OriginSymbol { get; } = new OriginSymbol();
        public WireframeSettings Wireframe { get; } = new WireframeSettings();
        public displayType DisplayMode { get; set; }
        public bool ShowVertices { get; set; }
        public actionType ActionMode { get; set; }

        /// <summary>the library's licence call: the stand-in needs none and changes nothing</summary>
        public void Unlock(string key) { }

        /// <summary>
        /// Does nothing in this stub, unlike Eyeshot, where this call recomputes the camera's near
        /// and far clipping planes for the scene; here it has no effect on what the control draws.
        /// </summary>
        public void AdjustNearAndFarPlanes() { }

        /// <summary>the top view fitted to the control: world extents -> client pixels</summary>
        private PointF ToScreen(Point3D p)
        {
            var pts = Entities.SelectMany(e => e.Outline()).SelectMany(l => l).ToList();
            if (pts.Count == 0) return PointF.Empty;
            double x0 = pts.Min(q => q.X), y0 = pts.Min(q => q.Y), x1 = pts.Max(q => q.X), y1 = pts.Max(q => q.Y);
            double scale = Math.Min((Width - 20) / Math.Max(x1 - x0, 1e-9), (Height - 20) / Math.Max(y1 - y0, 1e-9));
            return new PointF((float)(10 + (p.X - x0) * scale), (float)(Height - 10 - (p.Y - y0) * scale));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var ent in Entities)
                using (var pen = new Pen(ent.Selected ? Color.Orange : Color.FromArgb(255, ent.Color), ent.Selected ? 3 : 1))
                    foreach (var line in ent.Outline().Where(l => l.Length > 1))
                        e.Graphics.DrawLines(pen, line.Select(ToScreen).ToArray());
        }

        /// <summary>picks the entity drawn nearest the click (within 5 pixels) and tells SelectionChanged</summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (ActionMode != actionType.SelectByPick) return;
            Func<PointF, PointF, double> dist = (a, b) =>
            {
                double dx = b.X - a.X, dy = b.Y - a.Y, len = dx * dx + dy * dy;
                double t = len > 0 ? Math.Max(0, Math.Min(1, ((e.X - a.X) * dx + (e.Y - a.Y) * dy) / len)) : 0;
                return Math.Sqrt(Math.Pow(e.X - a.X - t * dx, 2) + Math.Pow(e.Y - a.Y - t * dy, 2));
            };
            var hit = Entities.Select(ent => new
            {
                ent,
                d = ent.Outline().Select(l => l.Select(ToScreen).ToArray())
                    .SelectMany(l => l.Zip(l.Skip(1), dist)).DefaultIfEmpty(double.MaxValue).Min()
            }).Where(h => h.d <= 5).OrderBy(h => h.d).FirstOrDefault();
            if (hit == null) return;
            hit.ent.Selected = true;
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
            Invalidate();
        }

        /// <summary>
        /// Empty in this stub, unlike Eyeshot, where ZoomFit fits the camera to the visible
        /// entities; here ToScreen already scales the top view to the extents of all entities on
        /// every paint.
        /// </summary>
        public void ZoomFit() { }

        public void Clear()
        {
            Entities.Clear();
        }

        /// <summary>runs the work unit at once, then raises WorkCompleted</summary>
        public void StartWork(WorkUnit work)
        {
            // Eyeshot starts a work unit on a background thread and raises WorkCompleted later,
            // but this stub runs DoWork on the calling thread. As a result, StartWork blocks,
            // WorkCompleted fires before it returns, and an exception from DoWork propagates out
            // of StartWork without raising WorkCompleted.
            work.DoWork();
            WorkCompleted?.Invoke(this, new WorkCompletedEventArgs(work));
        }
    }

    public class EntityList : List<Entity>
    {
        private readonly Model model;

        internal EntityList(Model model)
        {
            this.model = model;
        }

        public void Add(Entity entity, string layerName, Color color)
        {
            entity.Color = color;
            entity.ColorMethod = colorMethodType.byEntity;
            entity.LayerName = layerName;
            Add(entity);
        }

        public void Add(Entity entity, int layerIndex, Color color)
        {
            Add(entity, model.Layers[layerIndex].Name, color);
        }

        public void AddRange(IEnumerable<Entity> entities, string layerName)
        {
            foreach (var e in entities.ToList())
            {
                e.LayerName = layerName;
                Add(e);
            }
        }

        public void AddRange(IEnumerable<Entity> entities, Color color)
        {
            AddRange(entities, 0, color);
        }

        public void AddRange(IEnumerable<Entity> entities, int layerIndex, Color color)
        {
            foreach (var e in entities.ToList()) Add(e, layerIndex, color);
        }

        public void DeleteSelected()
        {
            RemoveAll(e => e.Selected);
        }
    }

    public class Layer
    {
        internal Layer() { }

        internal string Name;
        public bool Locked { get; set; }
    }

    public class LayerKeyedCollection
    {
        private readonly List<Layer> layers = new List<Layer> { new Layer { Name = "Default" } };

        internal LayerKeyedCollection() { }

        public Layer this[string name] => layers.First(l => l.Name == name);

        internal Layer this[int index] => layers[index];

        public bool Contains(string name)
        {
            return layers.Any(l => l.Name == name);
        }

        public void Add(string name)
        {
            layers.Add(new Layer { Name = name });
        }
    }

    public class Block
    {
        public List<Entity> Entities { get; } = new List<Entity>();
    }

    public abstract class WorkUnit
    {
        public abstract void DoWork();
    }

    public class WorkCompletedEventArgs : EventArgs
    {
        public WorkUnit WorkUnit { get; }

        internal WorkCompletedEventArgs(WorkUnit work)
        {
            WorkUnit = work;
        }
    }

    public class WireframeSettings
    {
        internal WireframeSettings() { }

        public bool ShowEdges { get; set; }
    }

    public class Camera
    {
        public enum navigationType { Examine }
        public enum perspectiveFitType { Accurate }

        public Camera(params object[] designerArgs) { }

        public Graphics.projectionType ProjectionMode { get; set; }
    }

    public class Grid
    {
        public Grid(params object[] designerArgs) { }

        public bool Visible { get; set; } = true;
    }

    public class OriginSymbol
    {
        public OriginSymbol(params object[] designerArgs) { }

        public bool Visible { get; set; } = true;
        public Font LabelFont { get; set; }
    }

    public class CoordinateSystemIcon
    {
        public CoordinateSystemIcon(params object[] designerArgs) { }

        public Font LabelFont { get; set; }
    }

    public class ViewCubeIcon
    {
        public ViewCubeIcon(params object[] designerArgs) { }

        public Font Font { get; set; }
        public Quaternion InitialRotation { get; set; }
    }

    public class Legend { }

    public class Viewport
    {
        public class SavedViewsManager
        {
            public SavedViewsManager(int count) { }
        }

        public Viewport(params object[] designerArgs) { }

        public CoordinateSystemIcon CoordinateSystemIcon { get; set; }
        public Legend[] Legends { get; set; }
        public OriginSymbol OriginSymbol { get; set; }
        public ViewCubeIcon ViewCubeIcon { get; set; }
    }

    public class ToolBar
    {
        public enum positionType { HorizontalTopCenter }

        public ToolBar(params object[] designerArgs) { }
    }

    public class ToolBarButton
    {
        public enum styleType { PushButton, ToggleButton }
    }

    public class CancelToolBarButton : ToolBarButton { public CancelToolBarButton(params object[] designerArgs) { } }
    public class HomeToolBarButton : ToolBarButton { public HomeToolBarButton(params object[] designerArgs) { } }
    public class MagnifyingGlassToolBarButton : ToolBarButton { public MagnifyingGlassToolBarButton(params object[] designerArgs) { } }
    public class ZoomWindowToolBarButton : ToolBarButton { public ZoomWindowToolBarButton(params object[] designerArgs) { } }
    public class ZoomToolBarButton : ToolBarButton { public ZoomToolBarButton(params object[] designerArgs) { } }
    public class PanToolBarButton : ToolBarButton { public PanToolBarButton(params object[] designerArgs) { } }
    public class RotateToolBarButton : ToolBarButton { public RotateToolBarButton(params object[] designerArgs) { } }
    public class ZoomFitToolBarButton : ToolBarButton { public ZoomFitToolBarButton(params object[] designerArgs) { } }

    public class ProgressBar
    {
        public enum styleType { Circular }

        public ProgressBar(params object[] designerArgs) { }
    }

    public class MouseButton { public MouseButton(params object[] designerArgs) { } }
    public class RotateSettings { public RotateSettings(params object[] designerArgs) { } }
    public class ZoomSettings { public ZoomSettings(params object[] designerArgs) { } }
    public class PanSettings { public PanSettings(params object[] designerArgs) { } }
    public class NavigationSettings { public NavigationSettings(params object[] designerArgs) { } }
}

namespace devDept.Eyeshot.Translators
{
    public abstract class ReadFileAsync : WorkUnit
    {
        public Entity[] Entities { get; protected set; } = new Entity[0];
    }

    /// <summary>reads the vertices (v) and faces (f) of a Wavefront OBJ file into one mesh</summary>
    public class ReadOBJ : ReadFileAsync
    {
        private readonly string fileName;

        public ReadOBJ(string fileName)
        {
            this.fileName = fileName;
        }

        public override void DoWork()
        {
            if (!File.Exists(fileName)) return;
            var pts = new List<Point3D>();
            var tris = new List<IndexTriangle>();
            foreach (var line in File.ReadAllLines(fileName))
            {
                var f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length >= 4 && f[0] == "v")
                    pts.Add(new Point3D(Num(f[1]), Num(f[2]), Num(f[3])));
                else if (f.Length >= 4 && f[0] == "f")
                    for (int i = 3; i < f.Length; i++)
                        tris.Add(new IndexTriangle(Index(f[1]), Index(f[i - 1]), Index(f[i])));
            }
            Entities = new Entity[] { new Mesh(pts.ToArray(), tris.ToArray()) };
        }

        private static double Num(string s) => double.Parse(s, CultureInfo.InvariantCulture);

        private static int Index(string s) => int.Parse(s.Split('/')[0]) - 1;
    }

    /// <summary>writes the meshes of the model to a Wavefront OBJ file</summary>
    public class WriteOBJ : WorkUnit
    {
        private readonly Model model;
        private readonly string fileName;

        public WriteOBJ(Model model, string fileName, bool ascii)
        {
            this.model = model;
            this.fileName = fileName;
        }

        public override void DoWork()
        {
            using (var w = new StreamWriter(fileName))
            {
                int offset = 1;
                foreach (var mesh in model.Entities.OfType<Mesh>())
                {
                    foreach (var p in mesh.Vertices)
                        w.WriteLine(string.Format(CultureInfo.InvariantCulture, "v {0} {1} {2}", p.X, p.Y, p.Z));
                    foreach (var t in mesh.Triangles)
                        w.WriteLine("f {0} {1} {2}", t.V1 + offset, t.V2 + offset, t.V3 + offset);
                    offset += mesh.Vertices.Length;
                }
            }
        }
    }
}

namespace devDept.Eyeshot.Triangulation
{
    /// <summary>Delaunay triangulation in plan (hands on to UtilityEx.Triangulate)</summary>
    public class Delaunay
    {
        private readonly Point3D[] points;

        public Delaunay(Point3D[] points)
        {
            this.points = points;
        }

        public void Triangulate(out Point3D[] vertices, out IndexTriangle[] triangles)
        {
            Mesh mesh = UtilityEx.Triangulate(points, Mesh.natureType.Plain);
            vertices = mesh.Vertices;
            triangles = mesh.Triangles;
        }
    }
}
