using System;
using BNALLLCOMGFIIODOPLNLOKPOHBIDHODKAIJN;
using DataModel;
using Fennoro.Log.Graph;
using Unity;

namespace QUAREREX
{
    /// <summary>
    /// The stacked graph of a MIP/HPT or OIP/HPT log.
    /// </summary>
    public abstract class EELENIBJOGFPOPEPKEMCFJEKGADCPFELGGCP : LogStackedGraphBase, NOPADJPIAJLDPBKGAJGALOCJIEDPNFKOODBG, KPOMIJACMDLIHNJMOKFACJEDIGOMGJIMIGMG
    {
        protected EELENIBJOGFPOPEPKEMCFJEKGADCPFELGGCP(Func<KPOMIJACMDLIHNJMOKFACJEDIGOMGJIMIGMG, ILogStackedGraph> logGraphFactory, ISingleLogStackedGraphSettings settings,
            DCFBNEJIFNONJBPMJDMMBBHIMNJJJAOCBHLE graphContext, IUnityContainer container)
            : base(source => logGraphFactory((KPOMIJACMDLIHNJMOKFACJEDIGOMGJIMIGMG)source), settings, graphContext, container)
        {
        }

        public override LogStackedGraphBase InitBaseLog(ILog log)
        {
            return InitBaseLog((NOPADJPIAJLDPBKGAJGALOCJIEDPNFKOODBG)log);
        }

        public virtual EELENIBJOGFPOPEPKEMCFJEKGADCPFELGGCP InitBaseLog(NOPADJPIAJLDPBKGAJGALOCJIEDPNFKOODBG log)
        {
            base.InitBaseLog(log);
            return this;
        }
    }
}
