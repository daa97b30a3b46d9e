/*
 * Holds a model wrapper that is created from the given path when this object is constructed.
 */
using FenleRel.Internal.ACSWrappers.AI;

namespace FenleRel.AI;

public class AiModel
{
    AiModelACS modelACS;

    public AiModel(string path)
    {
        modelACS = new AiModelACS(path);
    }
}
