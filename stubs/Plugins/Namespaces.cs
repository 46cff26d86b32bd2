// Stand-in for outside libraries the game files only import with `using`: each namespace holds one internal marker (an empty namespace does not reach a referencing assembly).
namespace JsonFx.Json { static class UsingOnly { } }
namespace Kopio.JsonFx { static class UsingOnly { } }
namespace Kopio.JsonRpc { static class UsingOnly { } }
namespace SimpleJSON { static class UsingOnly { } }
namespace CustomLitJson { static class UsingOnly { } }
namespace Facebook.MiniJSON { static class UsingOnly { } }
namespace GooglePlayGames { static class UsingOnly { } }
namespace P31RestKit { static class UsingOnly { } }
