// Stand-in for the HMI runtime's FTOptix API, which no registry serves: the NetLogic base class,
// the Label and DialogView of the screens, and the namespaces the sources import but call nothing of.
using System;
using UAManagedCore;

namespace FTOptix.NetLogic
{
    public abstract class BaseNetLogic
    {
        protected BaseNetLogic()
        {
            LogicObject = new UANode(GetType().Name);
        }

        public UANode LogicObject { get; }
        public UANode Owner => LogicObject.Owner;
        public Session Session { get; } = new Session();

        public virtual void Start()
        {
        }

        public virtual void Stop()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ExportMethodAttribute : Attribute
    {
    }
}

namespace FTOptix.UI
{
    public class Label
    {
        public string Text { get; set; }
    }

    public class DialogView : UANode
    {
        public DialogView(string browseName, NodeId objectType) : base(browseName, objectType)
        {
        }

        public bool IsOpen { get; set; }

        public void Open() => IsOpen = true;
    }
}

namespace FTOptix.UI.Controls { }
namespace FTOptix.Store { }
namespace FTOptix.Core { }
namespace FTOptix.CoreBase { }
namespace FTOptix.CommunicationDriver { }
