/*
 * Namespaces that files of src name only in a using line and that hold nothing they use.
 */
namespace ClientDataMgr { }
namespace AssemblyCSharp { }
namespace Extensions { }
