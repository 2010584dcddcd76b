// Namespaces named in using lines (cfg files, GetItemsManager) that no file declares; nothing is used from them.
namespace SimpleJSON { }
namespace Table { }
namespace cfg.item { }
