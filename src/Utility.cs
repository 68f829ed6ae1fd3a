/*
 * Holds the board rules: building the default triangle grid, taking and releasing squares,
 * deciding when play is over, filling in a finished board, and scoring. Taking or releasing a
 * square also keeps each empty neighbor's protector list in step. Areas are numbered four per grid
 * cell. Coord2Id, Id2Direction, Id2BoardX and Id2BoardY convert between ids and cell coordinates
 * plus triangle direction, and XYCoord2Id maps a screen point onto that scheme. GameOver and the
 * protection checks rely on the lists that AreaTaken and AreaUntaken maintain.
 */
using System;
using System.Collections.Generic;

namespace Quasatix
{
    public static class Utility
    {
        /// <summary>
        /// Play is over when every empty square is protected by a single player and each of its
        /// neighbors is either owned by that player or empty and protected by no one else. Any
        /// unprotected or contested empty square means play continues.
        /// </summary>
        public static bool GameOver(Quasatix.Data.Board board)
        {
            #region Error Checking

            if (board == null)
            {
                throw new Exception("Null board sent to GameOver");
            }

            #endregion

            foreach (Quasatix.Data.Area a in board.Areas)
            {
                if (a.Owner == null)
                {
                    if (a.Protectors.Count == 0)
                    {
                        return false;
                    }
                    Quasatix.Data.Area protector = a.Protectors[0];
                    // Protectors are expected to be owned squares, so an unowned one throws.
                    if (protector.Owner == null)
                    {
                        throw new Exception("Area " + a.Id + " protected from unowned area " + protector.Id + "!");
                    }
                    Quasatix.Data.Player protectingPlayer = protector.Owner;


                    // The first protector's owner stands for the square, and a protector from any
                    // other player makes it contested.
                    if (a.ProtectedByOther(protectingPlayer))
                    {
                        return false;
                    }


                    foreach (Quasatix.Data.Area n in a.Neighbors)
                    {
                        if (n.Owner == null)
                        {
                            if (n.Protectors.Count == 0)
                            {
                                return false;
                            }
                            else if (n.ProtectedByOther(protectingPlayer))
                            {
                                return false;
                            }
                        }
                        else if (n.Owner != protectingPlayer)
                        {
                            // Owner is compared by reference here, unlike the Number checks in
                            // Area.
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Does nothing for a null board and throws unless GameOver holds, then gives each empty
        /// square to the owner of its first protector. AreaTaken appends the new square to
        /// neighbors' lists, so index 0 of a later square is unchanged and still names the player
        /// GameOver checked.
        /// </summary>
        public static void CompleteBoard(Quasatix.Data.Board board)
        {
            if (board == null)
            {
                return;
            }
            if (!GameOver(board))
            {
                throw new Exception("Can't complete board, game is not over");
            }
            foreach (Quasatix.Data.Area a in board.Areas)
            {
                if (a.Owner == null)
                {
                    AreaTaken(a, a.Protectors[0].Owner);
                }
            }
        }

        /// <summary>
        /// True only when every area has an owner, and also for a board with no areas; unlike
        /// GameOver, it ignores protection.
        /// </summary>
        public static bool BoardFull(Quasatix.Data.Board board)
        {
            #region Error Checking

            if (board == null)
            {
                throw new Exception("Null board passed to BoardFull");
            }

            #endregion

            foreach (Quasatix.Data.Area a in board.Areas)
            {
                if (a.Owner == null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Claiming an owned square throws. A protected square may only be taken by a player who
        /// protects it, while an unprotected square is open to anyone. The taken square then
        /// becomes a protector of each empty neighbor.
        /// </summary>
        public static void AreaTaken(Quasatix.Data.Area area, Quasatix.Data.Player player)
        {
            if (area.Owner != null)
            {
                throw new Exception("Area previously taken by player " + area.Owner.Number);
            }
            if (area.Protectors.Count > 0 && !area.ProtectedBy(player))
            {
                throw new Exception("Area is protected by other player");
            }
            area.Owner = player;
            area.Protectors.Clear();
            foreach (Quasatix.Data.Area n in area.Neighbors) {
                if (n.Owner == null) {
                    n.Protectors.Add(area);
                }
            }
        }

        /// <summary>
        /// Reverses AreaTaken: it clears the owner, withdraws the square from each empty neighbor's
        /// protector list, and rebuilds its own list from the owned neighbors. Setting Owner to
        /// null does not clear protectors, which were already emptied when the square was taken.
        /// </summary>
        public static void AreaUntaken(Quasatix.Data.Area area)
        {
            if (area.Owner == null)
            {
                throw new Exception("Can not untake untaken area");
            }
            area.Owner = null;
            foreach (Quasatix.Data.Area n in area.Neighbors)
            {
                if (n.Owner == null)
                {
                    n.Protectors.Remove(area);
                }
                else
                {
                    area.Protectors.Add(n);
                }
            }
        }

        /// <summary>
        /// Builds boardSize × boardSize cells of four triangles each, numbered as id = 4 × (x + y ×
        /// boardSize) plus 0, 1, 2 or 3 for North, East, South and West. Each triangle is then
        /// linked to up to three neighbors in its own cell and in diagonal cells.
        /// </summary>
        public static Quasatix.Data.Board CreateDefaultBoard(int boardSize) {
            Quasatix.Data.Board board = new Quasatix.Data.Board();
            board.Size = boardSize;
            // Create the areas
            int areaCount = boardSize * boardSize * 4;
            for (int i = 0; i < areaCount; ++i) {
                board.Areas.Add(new Quasatix.Data.Area(i));
            }
            // Create the neighbors
            for (int i = 0; i < board.Areas.Count; ++i) {
                // Each triangle will have 3 neighbors
                Quasatix.Data.EDirection direction = Utility.Id2Direction(i);
                // Get the x and y to be more intuitive
                int x = Utility.Id2BoardX(i, boardSize);
                int y = Utility.Id2BoardY(i, boardSize);
                Quasatix.Data.Area area = board.Areas[i];
                int index;
                switch (direction) {
                    case Quasatix.Data.EDirection.North:
                        // Coord2Id returns int.MinValue for coordinates off the board, so edge
                        // triangles get fewer neighbors.
                        index = Utility.Coord2Id(boardSize, x - 1, y - 1, Quasatix.Data.EDirection.South);
                        if (index != int.MinValue) {
                            area.AddNeighbor(board.Areas[index]);
                        }
                        index = Utility.Coord2Id(boardSize, x + 1, y - 1, Quasatix.Data.EDirection.South);
                        if (index != int.MinValue) {
                            area.AddNeighbor(board.Areas[index]);
                        }
                        index = Utility.Coord2Id(boardSize, x, y, Quasatix.Data.EDirection.South);
                        if (index != int.MinValue) {
                            area.AddNeighbor(board.Areas[index]);
                        }
                        break;
                    case Quasatix.Data.EDirection.South:
                        index = Utility.Coord2Id(boardSize, x, y, Quasatix.Data.EDirection.North);
                        if (index != int.MinValue) {
                            area.AddNeighbor(board.Areas[index]);
                        }
                        index = Utility.Coord2Id(boardSize, x - 1, y + 1, Quasatix.Data.EDirection.North);
                        if (index != int.MinValue) {
                            area.AddNeighbor(board.Areas[index]);
                        }
                        index = Utility.Coord2Id(boardSize, x + 1, y + 1, Quasatix.Data.EDirection.North);
                        if (index != int.MinValue) {
                            area.AddNeighbor(board.Areas[index]);
                        }
                        break;
                    case Quasatix.Data.EDirection.East:
                        // With boardSize 2, id 9 is East at x 0, y 1. It links to West 7 in cell
                        // (1,0) and West 11 in its own cell; cell (1,2) is off the board, so it
                        // has two neighbors.
                        index = Utility.Coord2Id(boardSize, x + 1, y - 1, Quasatix.Data.EDirection.West);
                        if (index != int.MinValue) {
                            area.AddNeighbor(board.Areas[index]);
                        }
                        index = Utility.Coord2Id(boardSize, x, y, Quasatix.Data.EDirection.West);
                        if (index != int.MinValue) {
                            area.AddNeighbor(board.Areas[index]);
                        }
                        index = Utility.Coord2Id(boardSize, x + 1, y + 1, Quasatix.Data.EDirection.West);
                        if (index != int.MinValue) {
                            area.AddNeighbor(board.Areas[index]);
                        }
                        break;
                    case Quasatix.Data.EDirection.West:
                        index = Utility.Coord2Id(boardSize, x - 1, y - 1, Quasatix.Data.EDirection.East);
                        if (index != int.MinValue) {
                            area.AddNeighbor(board.Areas[index]);
                        }
                        index = Utility.Coord2Id(boardSize, x, y, Quasatix.Data.EDirection.East);
                        if (index != int.MinValue) {
                            area.AddNeighbor(board.Areas[index]);
                        }
                        index = Utility.Coord2Id(boardSize, x - 1, y + 1, Quasatix.Data.EDirection.East);
                        if (index != int.MinValue) {
                            area.AddNeighbor(board.Areas[index]);
                        }
                        break;
                    default:
                        break;
                }
            }
            return board;
        }

        /// <summary>
        /// Returns null for a null state; otherwise it maps every player in state.Players to a
        /// score. Each same-owner group of two or more squares adds its size raised to exponent,
        /// truncated to int, and lone squares add nothing. With exponent 2, groups of 3 and 4 give
        /// 9 + 16 = 25. Every owner on the board must be in state.Players, since += reads the
        /// owner's entry first.
        /// </summary>
        public static Dictionary<Quasatix.Data.Player, int> ScoreBoard(Quasatix.Data.GameState state, int exponent) {
            if (state == null) {
                return null;
            }
            Dictionary<Quasatix.Data.Area, bool> trail = new Dictionary<Quasatix.Data.Area, bool>();
            Dictionary<Quasatix.Data.Player, int> rvalue = new Dictionary<Quasatix.Data.Player, int>();
            foreach (Quasatix.Data.Player player in state.Players) {
                rvalue[player] = 0;
            }
            foreach (Quasatix.Data.Area a in state.Board.Areas) {
                if (!trail.ContainsKey(a) && a.Owner != null) {
                    int length = ChainLength(a, trail);
                    if (length > 1) {
                        rvalue[a.Owner] += (int)Math.Pow(length, exponent);
                    }
                }
            }
            return rvalue;
        }

        /// <summary>
        /// Recursive flood fill over neighbors with the same owner. The shared trail returns 0 for
        /// squares already counted, so each square counts once across a whole ScoreBoard call.
        /// </summary>
        private static int ChainLength(Quasatix.Data.Area at, Dictionary<Quasatix.Data.Area, bool> trail) {
            if (trail.ContainsKey(at)) {
                return 0;
            }
            trail[at] = true;
            int rvalue = 1;
            foreach (Quasatix.Data.Area neighbor in at.Neighbors) {
                if (neighbor.Owner == at.Owner) {
                    rvalue += ChainLength(neighbor, trail);
                }
            }
            return rvalue;
        }

        /// <summary>
        /// Off-board x or y yields int.MinValue as a sentinel. For example, boardSize 3, x 2, y 1,
        /// South gives 8 + 12 + 2 = 22.
        /// </summary>
        public static int Coord2Id(int boardSize, int x, int y, Quasatix.Data.EDirection dir) {
            if (x < 0 || x >= boardSize) {
                return int.MinValue;
            }
            if (y < 0 || y >= boardSize) {
                return int.MinValue;
            }
            int rvalue = (x * 4) + (y * 4 * boardSize);
            switch (dir) {
                case Quasatix.Data.EDirection.East:
                    ++rvalue;
                    break;
                case Quasatix.Data.EDirection.South:
                    rvalue += 2;
                    break;
                case Quasatix.Data.EDirection.West:
                    rvalue += 3;
                    break;
                case Quasatix.Data.EDirection.North:
                    break;
                default:
                    break;
            }
            return rvalue;
        }

        /// <summary>
        /// These three methods invert Coord2Id. For 22 with boardSize 3, the direction is 22 % 4 =
        /// 2, y = 22 / 12 = 1, and x = (22 % 12) / 4 = 2.
        /// </summary>
        public static Quasatix.Data.EDirection Id2Direction(int id) {
            return (Quasatix.Data.EDirection)(id % 4);
        }

        public static int Id2BoardY(int id, int boardSize) {
            return id / (boardSize * 4);
        }

        public static int Id2BoardX(int id, int boardSize) {
            return (id % (boardSize * 4)) / 4;
        }

        /// <summary>
        /// Maps a pixel point to a triangle: integer division picks the cell, then the offsets are
        /// compared with the cell's two diagonals. With sideLength 20 and offset (15, 10), offsetY
        /// exceeds 20 − 15 = 5 but not 15, giving East; offset (10, 18) exceeds both and gives
        /// South. Points past the board come back as int.MinValue.
        /// </summary>
        public static int XYCoord2Id(int x, int y, int boardSize, int sideLength) {
            // get rough board coordinates
            int boardX = x / sideLength;
            int boardY = y / sideLength;
            // get which triangle based on a slope comparison
            double offsetX = x % sideLength;
            double offsetY = y % sideLength;
            double slopeRight = (-offsetX + sideLength);
            double slopeLeft = (offsetX);
            Quasatix.Data.EDirection dir;
            if (slopeRight < offsetY) {
                if (slopeLeft < offsetY) {
                    dir = Quasatix.Data.EDirection.South;
                } else {
                    dir = Quasatix.Data.EDirection.East;
                }
            } else {
                if (slopeLeft < offsetY) {
                    dir = Quasatix.Data.EDirection.West;
                } else {
                    dir = Quasatix.Data.EDirection.North;
                }
            }
            return Utility.Coord2Id(boardSize, boardX, boardY, dir);
        }
    }
}
