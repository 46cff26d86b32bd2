// The project's own namespaces that these files only import with `using`.
namespace Blueprint { }
namespace Common { }
namespace CTypes { }
namespace DataTable { }
namespace DBDATA { }
namespace Device { }
namespace Enums { }
namespace GameStructType { }
namespace Ipad { }
namespace Network { }
namespace NGUI.Meteor.Define { }
namespace PacketStructures { }
namespace PROTOCOL.GAME { }
namespace UnityLibrary { }
