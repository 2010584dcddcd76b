// Namespaces named in using lines (cfg files, GetItemsManager, GameInfo) that no file declares; nothing is used from them.
namespace SimpleJSON { }
namespace Table { }
namespace cfg.item { }
namespace Game.Model { }
