// Namespaces that the project's files import without using a type of them (Nirvana.Logging: an older Nirvana logging namespace).
namespace Nirvana.Logging { }
