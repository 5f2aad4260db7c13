// Namespaces that the game's files name in `using` directives and that hold no type of their own:
// the framework's types are reached without them.
namespace QuameVio.Lib { }
namespace QuameVio.ListView { }
namespace QuameVio.GenericUI.Presenters { }
namespace QuameVio.GenericUI.Models { }
namespace QuameVio.MVC { }
namespace QuameVio.MVC.Model { }
namespace QuameVio.Service.Factory { }
namespace QuameVioTargets { }
namespace NorleRel { }
namespace RenleNo.Engine { }
namespace RenleNo.Engine.Controller { }
namespace RenleNo.Engine.Model { }
namespace RenleNo.Engine.Service { }
namespace Tutorial { }
