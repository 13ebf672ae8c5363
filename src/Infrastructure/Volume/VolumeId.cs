/*
 * Post-processing volume IDs; MenuRetro is the only one.
 */
namespace Code.Infrastructure.Volume
{
    public enum VolumeId
    {
        MenuRetro
    }
}
