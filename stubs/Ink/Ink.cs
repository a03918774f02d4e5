// Stand-in for the Ink runtime: three files import this namespace and use nothing from it.
namespace Ink.Runtime { }
