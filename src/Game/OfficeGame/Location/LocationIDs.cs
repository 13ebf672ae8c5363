/*
 * Location identifiers start at 1, so a default or unset LocationIDs of 0 names no location.
 */
namespace Code.Game.OfficeGame.Location
{
    public enum LocationIDs
    {
        TestMiniOffice = 1,
        TestOffice = 2
    }
}
