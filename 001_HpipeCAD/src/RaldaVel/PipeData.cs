/*
 * Plain record of one pipe's values: name, DN, section type, L, h1, h2 and its start and end node
 * names, each copied straight from the constructor's arguments.
 */
namespace RaldaVel

{
	public class PipeData

	{

		public string name;

		public double DN;

		public string sectionType;

		public double L;

		public double h1;

		public double h2;

		public string StartNode;

		public string EndNode;



		public PipeData(string _name, double _DN, string _sectionType, double _L, double _h1, double _h2, string _StartNode, string _EndNode)

		{

			name = _name;

			DN = _DN;

			sectionType = _sectionType;

			L = _L;

			h1 = _h1;

			h2 = _h2;

			StartNode = _StartNode;

			EndNode = _EndNode;

		}

	}

}
