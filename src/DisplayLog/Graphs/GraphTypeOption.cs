/*
 * Pairs a graph type with its caption text; both values are set only by the constructor, because
 * the property setters are private.
 */
namespace DisplayLog.Graphs
{
    using Fennoro.Mvp;
    using System.Runtime.CompilerServices;

    public class GraphTypeOption
	{
		private string caption;

		private GraphType graphType;

		public string Caption
		{
			get
			{
				return this.caption;
			}
			private set
			{
				this.caption = value;
			}
		}

		public GraphType Type
		{
			get
			{
				return this.graphType;
			}
			private set
			{
				this.graphType = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public GraphTypeOption(GraphType type, string caption)
		{
			// Neither argument is checked, so a null caption is stored as given.
			this.Type = type;
			this.Caption = caption;
		}
	}
}
