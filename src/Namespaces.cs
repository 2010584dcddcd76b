/*
 * Namespaces that files import but that hold nothing the client uses: declared here, empty, so
 * those using lines resolve.
 */
namespace Core { }
namespace Game.Data.path { }
namespace Game.Data.protocol.data { }
namespace Game.Manage { }
namespace Game.Model { }
namespace Game.UI { }
namespace GameProto { }
namespace Net { }
namespace NetBasic { }
namespace Quest { }
namespace SJ.Net { }
namespace SimpleJSON { }
namespace StoryScript { }
namespace Table { }
namespace UI { }
namespace Velrivo.cfg { }
namespace Velrivo.protocol { }
namespace cfg.item { }
namespace charpter { }
namespace eProto { }
namespace gprotocol { }
namespace pellanix.data { }
namespace pellanix.msg { }
namespace pellanix.net { }
namespace pellanix.op { }
namespace pellanix.ui.t_ui { }
namespace pellanix.ui.windows { }
namespace pellanix.utils { }
namespace psc { }
namespace Google.Protobuf.Protocol { }
namespace TalnoTor.Utility { }
