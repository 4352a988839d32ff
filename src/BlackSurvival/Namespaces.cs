// A namespace the scripts import (CollectionInvenItem) without naming any of its types; declared
// here so the import resolves.
namespace BlackSurvival.UI { }
