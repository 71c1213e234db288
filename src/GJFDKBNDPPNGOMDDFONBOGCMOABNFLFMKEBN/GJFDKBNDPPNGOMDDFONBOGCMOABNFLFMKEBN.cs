namespace GJFDKBNDPPNGOMDDFONBOGCMOABNFLFMKEBN
{
    /// <summary>
    /// Something a graph shows (GraphModel.IGraphContent).
    /// </summary>
    public interface LDCDDKAFEBIAKDNPAPPAHNCCMAFPLKEMHJCB : GraphModel.IGraphContent
    {
    }

    /// <summary>
    /// A view of a graph (GraphModel.IGraphView).
    /// </summary>
    public interface JHIKJFCCALHDPFPPBCKNDGJNGGLLBIOGKHLP : GraphModel.IGraphView
    {
    }
}
