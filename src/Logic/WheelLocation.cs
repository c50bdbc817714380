/*
 * Names the four wheel positions, numbered 0 to 3 in declaration order.
 */
using TCSConfigurator.Logic.Communication;

namespace TCSConfigurator.Logic
{
    public enum WheelLocation : int
    {
        FL,
        FR,
        RL,
        RR,
    }
}
