/*
 * Builds one map grid by a random walk that runs entirely inside the constructor. It adds a room
 * at the start cell, then steps one cell at random; each step onto an empty cell creates a room
 * and lowers the lifespan, and every step links the room it left with the room it reached through
 * their facing sides. The grid ends with nbRooms + 1 rooms, and revisiting old cells can add links
 * that form loops.
 */
using System;

namespace VRUN
{
    public class Mouse
    {
        private MapGrid grid;

        /// <summary>
        /// Rooms still to be created; only new cells lower it, so the number of steps is not fixed.
        /// </summary>
        private int lifespan;
        /// <summary>
        /// Current cell; up lowers yPos and down raises it.
        /// </summary>
        private int xPos;
        private int yPos;
        // One generator for every walk: walks made within one clock tick would otherwise share a
        // seed and walk the same path.
        private static Random rnd = new Random((int)DateTime.Now.Ticks);
        /// <summary>
        /// Written by each Move* step and read by AttachRooms to choose which pair of sides to
        /// link.
        /// </summary>
        private MouseDirection LastDirection = MouseDirection.NONE;

        /// <summary>
        /// The start cell must be free in targetGrid, or AddNewRoom throws; with nbRooms of zero or
        /// less only the start room is made.
        /// </summary>
        public Mouse(int nbRooms, MapGrid targetGrid, int startxPos = 0, int startyPos = 0)
        {
            grid = targetGrid;
            lifespan = nbRooms;
            xPos = startxPos;
            yPos = startyPos;

            //add the origin room on the matrix
            grid.AddNewRoom(new RoomContainer(), xPos, yPos);

            //when that is done
            while (lifespan > 0)
            {
                //make it roam
                Move();
            }
        }

        public void Move()
        {
            //keep track of the last room
            RoomContainer prevRoom = (RoomContainer)grid.getRoom(xPos, yPos);

            //random direction
            switch (rnd.Next(1, 5))
            {
                // Next(1, 5) yields 1 to 4, so exactly one of these four cases runs on each step.
                case 1:
                    MoveLeft();
                    break;
                case 2:
                    MoveRight();
                    break;
                case 3:
                    MoveUp();
                    break;
                case 4:
                    MoveDown();
                    break;
            }

            //if there is no room at the new position, add a new one
            Room currentRoomRaw = grid.getRoom(xPos, yPos);
            // Stepping onto an existing room leaves lifespan unchanged but still links the two
            // rooms below.
            if (currentRoomRaw == null)
            {
                lifespan--;
                currentRoomRaw = new RoomContainer();
                grid.AddNewRoom(currentRoomRaw, xPos, yPos);
            }

            RoomContainer currentRoom = (RoomContainer)currentRoomRaw;

            //attach prev with current
            AttachRooms(prevRoom, currentRoom);
        }

        private void MoveLeft()
        {
            xPos--;
            LastDirection = MouseDirection.LEFT;
        }

        private void MoveRight()
        {
            xPos++;
            LastDirection = MouseDirection.RIGHT;
        }

        private void MoveUp()
        {
            yPos--;
            LastDirection = MouseDirection.UP;
        }

        private void MoveDown()
        {
            yPos++;
            LastDirection = MouseDirection.DOWN;
        }

        /// <summary>
        /// Both strings use the "x,y,gridId" key format of MapGrid so they can be looked up later.
        /// Example: from 0,0 in grid 2 a RIGHT step leaves xPos 1, so prevRoom.AttachedRoomRight is
        /// "1,0,2" and currentRoom.AttachedRoomLeft is "0,0,2".
        /// </summary>
        private void AttachRooms(RoomContainer prevRoom, RoomContainer currentRoom)
        {
            switch (LastDirection)
            {
                case MouseDirection.LEFT:
                    prevRoom.AttachedRoomLeft = xPos.ToString() + "," + yPos.ToString() + ","+ grid.gridId.ToString();
                    currentRoom.AttachedRoomRight = (xPos + 1).ToString() + "," + yPos.ToString() + "," + grid.gridId.ToString();
                    break;
                case MouseDirection.RIGHT:
                    prevRoom.AttachedRoomRight = xPos.ToString() + "," + yPos.ToString() + ","+ grid.gridId.ToString();
                    currentRoom.AttachedRoomLeft = (xPos - 1).ToString() + "," + yPos.ToString() + "," + grid.gridId.ToString();
                    break;
                case MouseDirection.UP:
                    prevRoom.AttachedRoomTop = xPos.ToString() + "," + yPos.ToString() + ","+ grid.gridId.ToString();
                    currentRoom.AttachedRoomBottom = xPos.ToString() + "," + (yPos + 1).ToString() + "," + grid.gridId.ToString();
                    break;
                case MouseDirection.DOWN:
                    prevRoom.AttachedRoomBottom = xPos.ToString() + "," + yPos.ToString() + ","+ grid.gridId.ToString();
                    currentRoom.AttachedRoomTop = xPos.ToString() + "," + (yPos - 1).ToString() + "," + grid.gridId.ToString();
                    break;
            }
        }
    }
}
