// Stands in for the SmartFox client API's Room: the server's id and name of a room.
namespace Sfs2X.Entities
{
    public class Room
    {
        public int Id { get; private set; }
        public string Name { get; private set; }

        public Room(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public override string ToString()
        {
            return "[Room: " + Name + ", Id: " + Id + "]";
        }
    }
}
