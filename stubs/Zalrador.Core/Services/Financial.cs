// Stand-in for Zalrador.Core, which this repository does not hold: financing presets, handed on
// by ZalraDor.Utility and not read.
namespace Zalrador.Core.Services.Financial
{
    public class PresetParameters
    {
    }
}
