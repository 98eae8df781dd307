// The native level store "2D editor": holds the placed objects in memory and keeps them in a plain
// text save file in the working directory, one object a line: the type, then position, rotation and
// scale.
#include <cstdio>
#include <fstream>
#include <vector>

// Laid out as Savedata.StupidObject, since returnObj hands one back by value.
struct StupidVector
{
    float x, y, z;
};

struct StupidObject
{
    int Type;
    StupidVector Position;
    StupidVector Rotation;
    StupidVector scale;
};

static std::vector<StupidObject> objects;
static const char *saveFile = "savedata.txt";

extern "C"
{
    int getSize()
    {
        return (int)objects.size();
    }

    void setObj(int type, float posX, float posY, float posZ, float rotX, float rotY, float rotZ, float scaleX, float scaleY, float scaleZ)
    {
        objects.push_back({type, {posX, posY, posZ}, {rotX, rotY, rotZ}, {scaleX, scaleY, scaleZ}});
    }

    StupidObject returnObj(unsigned int posInArr)
    {
        return objects[posInArr];
    }

    void cleanDLL()
    {
        objects.clear();
    }

    void SaveDataToFile()
    {
        std::ofstream file(saveFile);
        // Nine digits bring each float back exactly.
        file.precision(9);
        for (const StupidObject &o : objects)
        {
            file << o.Type << ' ' << o.Position.x << ' ' << o.Position.y << ' ' << o.Position.z << ' '
                 << o.Rotation.x << ' ' << o.Rotation.y << ' ' << o.Rotation.z << ' '
                 << o.scale.x << ' ' << o.scale.y << ' ' << o.scale.z << '\n';
        }
    }

    void LoadDataFromFile()
    {
        objects.clear();
        std::ifstream file(saveFile);
        StupidObject o;
        while (file >> o.Type >> o.Position.x >> o.Position.y >> o.Position.z >> o.Rotation.x >> o.Rotation.y
               >> o.Rotation.z >> o.scale.x >> o.scale.y >> o.scale.z)
        {
            objects.push_back(o);
        }
    }

    void DeleteSaveData()
    {
        std::remove(saveFile);
    }
}
