// Stand-in for the VacuumShaders Terrain To Mesh asset package: FlagPoint only names its namespace in
// a using, so it holds no public type; the internal one below only makes the namespace exist.
namespace VacuumShaders.TerrainToMesh
{
    class NamespaceMarker
    {
    }
}
