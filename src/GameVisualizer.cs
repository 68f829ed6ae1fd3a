/*
 * Renders a board of cells, each split by its diagonals into four triangular areas, onto an
 * off-screen bitmap that the owning form copies to the screen through DrawTo. Initialize hooks the
 * game state's move and pass events and the form's Resize event. OnResize then derives all pixel
 * geometry (cell side, margins, triangle polygons, centre dots and protection tabs), caches it per
 * area and does a full redraw. Each later change runs DrawBoard, which repaints every area or a
 * subset around the changed one, then DrawNonBoard for the margins and frame, and finally raises
 * BoardDirty so the owner can repaint. Keyboard cursor moves and click hit-testing use the same
 * cached geometry and the Utility id mapping.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Quasatix.Data;

namespace Quasatix {
  /// <summary>
  /// Holds GDI pens, brushes and the board bitmap, so Dispose must run when the form is done with
  /// it. Initialize must run before any drawing or input call, because the geometry caches stay
  /// empty until OnResize fills them.
  /// </summary>
  public class GameVisualizer : System.IDisposable {
    /// <summary>
    /// Off-screen image covering the whole client area; every resize disposes it and replaces it
    /// with a bitmap of the new size.
    /// </summary>
    private Bitmap _board;
    private GameState _gameState;
    private Form _owner;
    int _width;
    int _height;
    /// <summary>
    /// Corners of each direction's triangle, relative to a cell's top-left corner; all four
    /// triangles share the cell centre as their third vertex.
    /// </summary>
    private readonly Dictionary<EDirection, Point[]> _templates = new Dictionary<EDirection, Point[]>();
    /// <summary>
    /// Dot position inside each triangle, relative to the cell's top-left corner, a quarter of the
    /// side in from that triangle's edge.
    /// </summary>
    private readonly Dictionary<EDirection, Point> _centers = new Dictionary<EDirection, Point>();
    /// <summary>
    /// For each direction, three small tab triangles, one at each point where the area touches an
    /// opposite-facing triangle; the index order differs per direction and must match the pairing
    /// in OnResize's switch.
    /// </summary>
    private readonly Dictionary<EDirection, Point[][]> _protectionTemplates = new Dictionary<EDirection, Point[][]>();
    private readonly Dictionary<Area, Point[]> _areaPoints = new Dictionary<Area, Point[]>();
    /// <summary>
    /// Per area, the tab polygon keyed by the id of the protecting area, so DrawBoard can find the
    /// tab for each protector.
    /// </summary>
    private readonly Dictionary<Area, Dictionary<int, Point[]>> _areaProtectionPoints = new Dictionary<Area, Dictionary<int, Point[]>>();
    private readonly Dictionary<Area, Point> _areaCenters = new Dictionary<Area, Point>();
    /// <summary>
    /// Square around each area's dot; the last-move dot fills it and the cursor dot uses its middle
    /// half.
    /// </summary>
    private readonly Dictionary<Area, Rectangle> _areaCenterRects = new Dictionary<Area, Rectangle>();
    /// <summary>
    /// Raised after every redraw so the owner knows to copy the bitmap again.
    /// </summary>
    public event BoardDirtyDel BoardDirty;
    private int _tabLength; //how far a protection tab reaches along the square's edge
    private int _tabInset; //how far a tab's inner point lies from its corner, on each axis

    private readonly Pen _boardPen;
    private readonly Pen _highlightPen;
    private readonly Brush _offLimitsBrush;
    private readonly Brush _boardBrush;
    private readonly Brush _blackBrush;
    private readonly Brush _cursorBrush;

    private readonly Brush _backgroundBrush;

    /// <summary>
    /// Indexed by Player.Number, so every player number must be below Configuration.Colors.Length.
    /// </summary>
    private readonly Brush[] _playerBrushes;
    private readonly Pen[] _playerPens;
    private int _sideLength;//length of a square cell's side
    //lt corner of the board
    private int _xOffset;
    private int _yOffset;
    /// <summary>
    /// Divides the cell diagonal to give _tabLength; Initialize stores it before the first OnResize
    /// reads it.
    /// </summary>
    private int _tabDivisor;
    /// <summary>
    /// Cached Board.Size, used by Coord2Id, hit-testing and the margin drawing.
    /// </summary>
    private int _boardSize;

    public GameVisualizer() {
      _boardPen = new Pen(Color.Black);
      _highlightPen = new Pen(Color.LightGray);
      _offLimitsBrush = new SolidBrush(Color.LightSlateGray);
      _boardBrush = new SolidBrush(Color.Beige);
      _blackBrush = new SolidBrush(Color.Black);
      _cursorBrush = new SolidBrush(Color.Orange);
      _backgroundBrush = new SolidBrush(Color.BurlyWood);
      _playerBrushes = new Brush[Configuration.Colors.Length];
      _playerPens = new Pen[Configuration.Colors.Length];
      for (int i = 0; i < Configuration.Colors.Length; i++) {
        _playerBrushes[i] = new SolidBrush(Configuration.Colors[i]);
        _playerPens[i] = new Pen(Configuration.Colors[i]);
      }
    }

    #region initialization stuff
    /// <summary>
    /// Must run before any other public call. State, divisor and board size are stored before the
    /// direct OnResize call because that call reads them to build every cache. The owner is passed
    /// as sender so the Form cast in OnResize succeeds.
    /// </summary>
    public void Initialize(GameState state, Form owner, int tabDivisor) {
      this._width = owner.ClientSize.Width;
      this._height = owner.ClientSize.Height;
      // OnResize disposes this bitmap and replaces it almost at once; it exists only so that step
      // has something to dispose.
      _board = new Bitmap(this._width, this._height);
      this._gameState = state;
      _gameState.PlayerMovedE += new PlayerMovedDel(_gameState_PlayerMovedE);
      _gameState.PlayerPassedE += new PlayerPassedDel(_gameState_PlayerPassedE);
      _tabDivisor = tabDivisor;
      _boardSize = state.Board.Size;
      _owner = owner;
      // Keeping _owner lets Dispose detach this handler again.
      owner.Resize += OnResize;
      OnResize(owner, System.EventArgs.Empty);
    }

    /// <summary>
    /// Full repaint of every area, the margins and the frame, followed by BoardDirty.
    /// </summary>
    public void Redraw() {
      Update();
    }
    /// <summary>
    /// A pass changes only whose turn it is, so it takes the same redraw path as CurrentPlayer.
    /// </summary>
    void _gameState_PlayerPassedE(Player newPlayer) {
      CurrentPlayer(newPlayer.Number);
    }
    void _gameState_PlayerMovedE(Player player, int areaId) {
      // An undone pass arrives as -1 and redraws as a pass does.
      if (areaId < 0) CurrentPlayer(player.Number);
      else AreaSelected(areaId);
    }

    /// <summary>
    /// Rebuilds every geometry cache from the form's client size; a sender that is not a Form is
    /// ignored and nothing changes.
    /// </summary>
    public void OnResize(System.Object sender, System.EventArgs e) {
      Form f = sender as Form;
      if (f == null) return;
      this._width = f.ClientSize.Width;
      this._height = f.ClientSize.Height;
      if (_board != null) _board.Dispose();
      _board = new Bitmap(this._width, this._height);
      // The smaller client dimension fixes the cell side, so the square board fits both ways.
      int l = System.Math.Min(this._width, this._height);
      _sideLength = (l - 5) / _gameState.Configuration.SquareBoardSize;//-5 for making a border for sure
      // Example: client 405 wide and 600 high with SquareBoardSize 10 gives (405 - 5) / 10 = 40,
      // which stays; 415 would give 41, cut to 40. An even side makes _sideLength / 2 exact, so
      // all four triangles meet at the same centre pixel.
      if (_sideLength % 2 != 0)
        _sideLength--;

      // Centres the board; width 600, side 40 and board size 10 give (600 - 400) / 2 = 100.
      _xOffset = (_width - (_sideLength * _gameState.Board.Size)) / 2;
      _yOffset = (_height - (_sideLength * _gameState.Board.Size)) / 2;
      // The frame is drawn up to 2 pixels outside the board, so when either margin is tight both
      // offsets move in by 2.
      if (_xOffset < 4 || _yOffset < 4) {
        _xOffset += 2;
        _yOffset += 2;
      }
      // Side 40 gives a diagonal of sqrt(3200) ≈ 56.57, and divisor 4 turns it into a tab length
      // of 14. The next line's cos(45 rad) ≈ 0.525 then gives 0.525 * 14 = 7.35, an inset of 7.
      _tabLength = (int)(System.Math.Sqrt(2 * _sideLength * _sideLength) / _tabDivisor);
      // Math.Cos takes radians, so 45.0 here is an angle in radians, not degrees. The result
      // scales the mark's inner point relative to _tabLength.
      _tabInset = (int)(System.Math.Cos(45.0) * _tabLength);
      // North uses the top edge, East the right edge, South the bottom and West the left, each
      // closed at the centre.
      _templates[EDirection.North] = new Point[] { new Point(0, 0), new Point(_sideLength, 0), new Point(_sideLength / 2, _sideLength / 2) };
      _templates[EDirection.East] = new Point[] { new Point(_sideLength, 0), new Point(_sideLength, _sideLength), new Point(_sideLength / 2, _sideLength / 2) };
      _templates[EDirection.South] = new Point[] { new Point(0, _sideLength), new Point(_sideLength, _sideLength), new Point(_sideLength / 2, _sideLength / 2) };
      _templates[EDirection.West] = new Point[] { new Point(0, 0), new Point(0, _sideLength), new Point(_sideLength / 2, _sideLength / 2) };

      // With side 40, North's dot lands at (20, 10) and East's at (30, 20), both inside their
      // triangles.
      _centers[EDirection.North] = new Point(_sideLength / 2, _sideLength / 4);
      _centers[EDirection.South] = new Point(_sideLength / 2, 3 * _sideLength / 4);
      _centers[EDirection.East] = new Point(3 * _sideLength / 4, _sideLength / 2);
      _centers[EDirection.West] = new Point(_sideLength / 4, _sideLength / 2);

      // North tabs in order: top-left corner, top-right corner, and centre pointing up. The switch
      // pairs them with the South areas of the up-left cell, the up-right cell and the same cell.
      _protectionTemplates[EDirection.North] = new Point[][] { new Point[] { new Point(0, 0), new Point(_tabLength, 0), new Point(_tabInset, _tabInset) },
                                      new Point[] { new Point(_sideLength, 0), new Point(_sideLength - _tabLength, 0), new Point(_sideLength - _tabInset, _tabInset) },
                                      new Point[] { new Point(_sideLength / 2, _sideLength / 2), new Point(_sideLength / 2 - _tabInset,  _sideLength / 2 - _tabInset),
                                                      new Point(_sideLength / 2 + _tabInset, _sideLength / 2 - _tabInset) }
                                    };
      // South tabs in order: centre pointing down, bottom-left corner, and bottom-right corner.
      // They pair with the North areas of the same cell, the down-left cell and the down-right
      // cell.
      _protectionTemplates[EDirection.South] = new Point[][] { new Point[] { new Point(_sideLength / 2, _sideLength / 2), 
                                                      new Point(_sideLength / 2 - _tabInset,  _sideLength / 2 + _tabInset),
                                                      new Point(_sideLength / 2 + _tabInset, _sideLength / 2 + _tabInset)},
                                      new Point[] { new Point(0, _sideLength), new Point(_tabInset, _sideLength - _tabInset), new Point(_tabLength, _sideLength) },
                                      new Point[] { new Point(_sideLength, _sideLength), new Point(_sideLength - _tabLength, _sideLength),
                                                      new Point(_sideLength - _tabInset, _sideLength - _tabInset) }
                                    };
      // East tabs in order: top-right corner, centre pointing right, and bottom-right corner. They
      // pair with the West areas of the up-right cell, the same cell and the down-right cell.
      _protectionTemplates[EDirection.East] = new Point[][] { new Point[] { new Point(_sideLength, 0), new Point(_sideLength, _tabLength), new Point(_sideLength - _tabInset, _tabInset) },
                                      new Point[] { new Point(_sideLength / 2, _sideLength / 2), 
                                                      new Point(_sideLength / 2 + _tabInset, _sideLength / 2 - _tabInset),
                                                      new Point(_sideLength / 2 + _tabInset, _sideLength / 2 + _tabInset) },
                                      new Point[] { new Point(_sideLength, _sideLength), new Point(_sideLength - _tabInset, _sideLength - _tabInset),
                                                      new Point(_sideLength, _sideLength - _tabLength) }
                                    };
      // West tabs in order: top-left corner, centre pointing left, and bottom-left corner. They
      // pair with the East areas of the up-left cell, the same cell and the down-left cell.
      _protectionTemplates[EDirection.West] = new Point[][] { new Point[] { new Point(0, 0), new Point(0, _tabLength), new Point(_tabInset, _tabInset) },
                                      new Point[] { new Point(_sideLength / 2, _sideLength / 2),  new Point(_sideLength / 2 - _tabInset,  _sideLength / 2 - _tabInset),
                                                      new Point(_sideLength / 2 - _tabInset, _sideLength / 2 + _tabInset)},
                                      new Point[] { new Point(0, _sideLength), new Point(0, _sideLength - _tabLength), new Point(_tabInset, _sideLength - _tabInset) }
                                    };

      // Example: side 40 with CircleDivisor 9 gives 40 / 9 = 4, an 8x8 square around the centre.
      // The last-move dot fills this square, and the cursor dot uses the middle half of it.
      int areaHighlightHalfSz = _sideLength / Configuration.CircleDivisor;
      // Assigning by key overwrites the entries of areas already cached by an earlier resize.
      foreach (Area a in _gameState.Board.Areas) {
        EDirection d = Utility.Id2Direction(a.Id);
        int boardX = Utility.Id2BoardX(a.Id, _gameState.Board.Size);
        int boardY = Utility.Id2BoardY(a.Id, _gameState.Board.Size);
        // Pixel position of the cell's top-left corner; cell (2, 3) with side 40 and offsets 100
        // and 50 starts at (180, 170).
        int offsetX = boardX * _sideLength + _xOffset;
        int offsetY = boardY * _sideLength + _yOffset;
        Point c = _centers[d];
        Point p = new Point(c.X + offsetX, c.Y + offsetY);
        _areaCenters[a] = p;
        _areaCenterRects[a] = new Rectangle(p.X - areaHighlightHalfSz, p.Y - areaHighlightHalfSz, areaHighlightHalfSz * 2, areaHighlightHalfSz * 2);
        Point[] points = _templates[d];
        Point[] np = new Point[points.Length];
        // Copies the template into board pixels, leaving the shared template untouched.
        for (int i = 0; i < points.Length; i++) np[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);
        _areaPoints[a] = np;

        Point[][] protection = _protectionTemplates[d];
        // A fresh map per area drops tabs computed for the previous size.
        _areaProtectionPoints[a] = new Dictionary<int, Point[]>();
        // Each case pairs a tab with the opposite-facing triangle that meets this area at that
        // tab's point. Coord2Id returns int.MinValue for a cell off the board, so areas on the
        // edge get fewer tabs.
        switch (d) {
          case EDirection.North:
            int id = Utility.Coord2Id(_boardSize, boardX - 1, boardY - 1, EDirection.South);
            if (id != int.MinValue) {
              // Point is a struct, so the cloned array holds independent values, and Offset moves
              // only this area's tabs.
              Point[] pp = protection[0].Clone() as Point[];
              for (int i = 0; i < pp.Length; i++)
                pp[i].Offset(offsetX, offsetY);
              _areaProtectionPoints[a][id] = pp;
            }
            id = Utility.Coord2Id(_boardSize, boardX + 1, boardY - 1, EDirection.South);
            if (id != int.MinValue) {
              Point[] pp = protection[1].Clone() as Point[];
              for (int i = 0; i < pp.Length; i++)
                pp[i].Offset(offsetX, offsetY);
              _areaProtectionPoints[a][id] = pp;
            }
            id = Utility.Coord2Id(_boardSize, boardX, boardY, EDirection.South);
            if (id != int.MinValue) {
              Point[] pp = protection[2].Clone() as Point[];
              for (int i = 0; i < pp.Length; i++)
                pp[i].Offset(offsetX, offsetY);
              _areaProtectionPoints[a][id] = pp;
            }
            break;
          case EDirection.South:
            id = Utility.Coord2Id(_boardSize, boardX, boardY, EDirection.North);
            if (id != int.MinValue) {

              Point[] pp = protection[0].Clone() as Point[];
              for (int i = 0; i < pp.Length; i++)
                pp[i].Offset(offsetX, offsetY);
              _areaProtectionPoints[a][id] = pp;
            }
            id = Utility.Coord2Id(_boardSize, boardX - 1, boardY + 1, EDirection.North);
            if (id != int.MinValue) {
              Point[] pp = protection[1].Clone() as Point[];
              for (int i = 0; i < pp.Length; i++)
                pp[i].Offset(offsetX, offsetY);
              _areaProtectionPoints[a][id] = pp;
            }
            id = Utility.Coord2Id(_boardSize, boardX + 1, boardY + 1, EDirection.North);
            if (id != int.MinValue) {
              Point[] pp = protection[2].Clone() as Point[];
              for (int i = 0; i < pp.Length; i++)
                pp[i].Offset(offsetX, offsetY);
              _areaProtectionPoints[a][id] = pp;
            }
            break;
          case EDirection.East:
            id = Utility.Coord2Id(_boardSize, boardX + 1, boardY - 1, EDirection.West);
            if (id != int.MinValue) {
              Point[] pp = protection[0].Clone() as Point[];
              for (int i = 0; i < pp.Length; i++)
                pp[i].Offset(offsetX, offsetY);
              _areaProtectionPoints[a][id] = pp;
            }
            id = Utility.Coord2Id(_boardSize, boardX, boardY, EDirection.West);
            if (id != int.MinValue) {
              Point[] pp = protection[1].Clone() as Point[];
              for (int i = 0; i < pp.Length; i++)
                pp[i].Offset(offsetX, offsetY);
              _areaProtectionPoints[a][id] = pp;
            }
            id = Utility.Coord2Id(_boardSize, boardX + 1, boardY + 1, EDirection.West);
            if (id != int.MinValue) {
              Point[] pp = protection[2].Clone() as Point[];
              for (int i = 0; i < pp.Length; i++)
                pp[i].Offset(offsetX, offsetY);
              _areaProtectionPoints[a][id] = pp;
            }
            break;
          case EDirection.West:
            id = Utility.Coord2Id(_boardSize, boardX - 1, boardY - 1, EDirection.East);
            if (id != int.MinValue) {
              Point[] pp = protection[0].Clone() as Point[];
              for (int i = 0; i < pp.Length; i++)
                pp[i].Offset(offsetX, offsetY);
              _areaProtectionPoints[a][id] = pp;
            }
            id = Utility.Coord2Id(_boardSize, boardX, boardY, EDirection.East);
            if (id != int.MinValue) {
              Point[] pp = protection[1].Clone() as Point[];
              for (int i = 0; i < pp.Length; i++)
                pp[i].Offset(offsetX, offsetY);
              _areaProtectionPoints[a][id] = pp;
            }
            id = Utility.Coord2Id(_boardSize, boardX - 1, boardY + 1, EDirection.East);
            if (id != int.MinValue) {
              Point[] pp = protection[2].Clone() as Point[];
              for (int i = 0; i < pp.Length; i++)
                pp[i].Offset(offsetX, offsetY);
              _areaProtectionPoints[a][id] = pp;
            }
            break;
        }
      }
      // Every pixel position has just changed, so nothing short of a full redraw is valid.
      Update();

    }
    #endregion //initialization stuff

    #region updating
    /// <summary>
    /// Partial redraw around the area whose id indexes Board.Areas directly.
    /// </summary>
    public void AreaSelected(int id) {
      Update(_gameState.Board.Areas[id]);
    }
    /// <summary>
    /// Runs the partial redraw with area 0 as the changed area. That redraw repaints every unowned
    /// area, so the off-limits shading follows the new current player, and DrawNonBoard recolours
    /// the frame.
    /// </summary>
    public void CurrentPlayer(int id) {
      AreaSelected(0);
    }

    /// <summary>
    /// Only copies the last rendered bitmap; it draws nothing itself.
    /// </summary>
    public void DrawTo(Graphics g) {
      g.DrawImage(_board, 0, 0);
    }

    #endregion //updating

    #region input
    /// <summary>
    /// Removes the board offset and the extra lx, ly offset, then lets Utility.XYCoord2Id map the
    /// board-relative pixel to an area id.
    /// </summary>
    public int CalculateAreaClicked(int x, int y, int lx, int ly) {
      return Utility.XYCoord2Id(x - _xOffset - lx, y - _yOffset - ly, _boardSize, _sideLength);
    }

    /// <summary>
    /// An arrow key turns to the triangle on that side of the same cell. From the triangle already
    /// on that side, it crosses into the next cell's opposite triangle. Example: West of cell (3,
    /// 2) with Left becomes East of (2, 2).
    /// </summary>
    public void MoveCursor(Keys code) {
      int id = _gameState.CursorLocation;
      EDirection d = Utility.Id2Direction(id);
      int boardX = Utility.Id2BoardX(id, _gameState.Board.Size);
      int boardY = Utility.Id2BoardY(id, _gameState.Board.Size);
      EDirection newDirection = d;
      switch (code) {
        case Keys.Up:
          switch (d) {
            case EDirection.North:
              boardY -= 1;
              newDirection = EDirection.South;
              break;
            case EDirection.South:
              newDirection = EDirection.North;
              break;
            case EDirection.East:
              newDirection = EDirection.North;
              break;
            case EDirection.West:
              newDirection = EDirection.North;
              break;
          }
          break;
        case Keys.Down:
          switch (d) {
            case EDirection.North:
              newDirection = EDirection.South;
              break;
            case EDirection.South:
              newDirection = EDirection.North;
              boardY += 1;
              break;
            case EDirection.East:
              newDirection = EDirection.South;
              break;
            case EDirection.West:
              newDirection = EDirection.South;
              break;
          }
          break;
        case Keys.Left:
          switch (d) {
            case EDirection.North:
              newDirection = EDirection.West;
              break;
            case EDirection.South:
              newDirection = EDirection.West;
              break;
            case EDirection.East:
              newDirection = EDirection.West;
              break;
            case EDirection.West:
              boardX -= 1;
              newDirection = EDirection.East;
              break;
          }
          break;
        case Keys.Right:
          switch (d) {
            case EDirection.North:
              newDirection = EDirection.East;
              break;
            case EDirection.South:
              newDirection = EDirection.East;
              break;
            case EDirection.East:
              newDirection = EDirection.West;
              boardX += 1;
              break;
            case EDirection.West:
              newDirection = EDirection.East;
              break;
          }
          break;
        // Any key other than the four arrows leaves the cursor and the drawing unchanged.
        default:
          return;
      }
      int newId = Utility.Coord2Id(_gameState.Board.Size, boardX, boardY, newDirection);
      // A move off the board gives a negative id from Coord2Id and is dropped, so the cursor stops
      // at the edge.
      if (newId >= 0) MoveCursorTo(newId);
    }

    /// <summary>
    /// Redraws around the location GameState reports after the move, not around the requested id.
    /// </summary>
    public void MoveCursorTo(int id) {
      _gameState.MoveCursorTo(id);
      Update(_gameState.Board.Areas[_gameState.CursorLocation]);
    }
    #endregion //input

    #region drawing
    /// <summary>
    /// Passing null makes DrawBoard repaint every area.
    /// </summary>
    void Update() {
      DrawBoard(null);
      DrawNonBoard();
      if (BoardDirty != null) BoardDirty();
    }
    /// <summary>
    /// Same sequence as the full redraw, but only the areas DrawBoard picks around changedArea are
    /// repainted.
    /// </summary>
    void Update(Area changedArea) {
      DrawBoard(changedArea);
      DrawNonBoard();
      if (BoardDirty != null) BoardDirty();
    }

    /// <summary>
    /// Paints area fills, tabs and outlines, then chain lines, the last-move dot and the cursor dot
    /// in that order, so each later layer lies on top of the earlier ones.
    /// </summary>
    void DrawBoard(Area changedArea) {
      Graphics g = Graphics.FromImage(_board);
      List<Area> toDraw = new List<Area>();
      // The partial set holds every unowned area, so shading and tabs follow the current player.
      // It adds the second-to-last move and the previous cursor area to erase their old dots, and
      // the changed area with its neighbours. An area listed twice just repaints the same pixels.
      if (changedArea != null) {
        foreach (Area a in _gameState.Board.Areas)
          if (a.Owner == null) toDraw.Add(a);
        int prev = _gameState.SecondToLastMove;
        if (prev >= 0) toDraw.Add(_gameState.Board.Areas[prev]);
        prev = _gameState.PrevCursorLocation;
        if (prev >= 0) toDraw.Add(_gameState.Board.Areas[prev]);
        toDraw.Add(changedArea);
        toDraw.AddRange(changedArea.Neighbors);
      } else {
        toDraw.AddRange(_gameState.Board.Areas);
      }

      foreach (Area a in toDraw) {
        Point[] poly = _areaPoints[a];
        // An owned area gets its owner's colour and no tabs.
        if (a.Owner != null)
          g.FillPolygon(_playerBrushes[a.Owner.Number], poly);
        else {
          // Off-limits shading appears only when the option is on, the area has protectors, and
          // ProtectedBy is false for the current player; otherwise the plain board colour is used.
          if (!_gameState.Configuration.ShowOffLimits || a.Protectors.Count == 0) {
            g.FillPolygon(_boardBrush, poly);
          } else {
            if (!a.ProtectedBy(_gameState.CurrentPlayer)) g.FillPolygon(_offLimitsBrush, poly);
            else g.FillPolygon(_boardBrush, poly);
          }
          if (_gameState.Configuration.ShowProtection) {
            // Each tab takes its protector's owner colour, so every protector must be owned and
            // must be one of the up to three areas cached for this area in OnResize.
            foreach (Area protector in a.Protectors) {
              g.FillPolygon(_playerBrushes[protector.Owner.Number], _areaProtectionPoints[a][protector.Id]);
            }
          }
        }
        // The outline goes after the fill and tabs so cell edges stay visible over them.
        g.DrawPolygon(_boardPen, poly);
      }
      // Chain lines are redrawn across the whole board even on a partial redraw, so repainted
      // areas get their lines back.
      if (_gameState.Configuration.ShowChains) {
        foreach (Area a in _gameState.Board.Areas) {
          if (a.Owner != null) {
            Point p1 = _areaCenters[a];
            foreach (Area oa in a.Neighbors) {
              if (oa.Id >= a.Id) {//to stop drawing same lines twice
                Point p2 = _areaCenters[oa];
                if (oa.Owner == a.Owner) g.DrawLine(_highlightPen, p1.X, p1.Y, p2.X, p2.Y);
              }
            }
          }
        }
      }
      // The last-move dot is drawn after all fills so no area repaint covers it.
      if (_gameState.MovesMade > 0) {
        int latestMove = _gameState.LastMove;
        if (latestMove >= 0) {
          Area latestMoveArea = _gameState.Board.Areas[latestMove];
          Rectangle r = _areaCenterRects[latestMoveArea];
          g.FillEllipse(_blackBrush, r);
        }
      }
      // The cursor dot is drawn last, over the last-move dot if both share an area. An 8x8 square
      // at (16, 6) gives a 4x4 dot at (18, 8).
      if (_gameState.CursorLocation >= 0) {
        Area cursorArea = _gameState.Board.Areas[_gameState.CursorLocation];
        Rectangle r = _areaCenterRects[cursorArea];
        g.FillEllipse(_cursorBrush, r.X + (r.Width / 4), r.Y + (r.Height / 4), r.Width / 2, r.Height / 2);
      }
      // The Graphics object is made per call, so each drawing pass releases its own.
      g.Dispose();
    }
    /// <summary>
    /// Fills the four margins around the board, then draws the frame in the current player's
    /// colour, which keeps the frame on top of the margin fill.
    /// </summary>
    void DrawNonBoard() {
      Graphics g = Graphics.FromImage(_board);
      // left cap
      g.FillRectangle(_backgroundBrush, 0, 0, _xOffset, _height);
      // top cap
      g.FillRectangle(_backgroundBrush, 0, 0, _width, _yOffset);
      // right cap
      g.FillRectangle(_backgroundBrush, (_boardSize * _sideLength) + _xOffset + 1, 0, _xOffset, _height);
      // bottom cap
      int y = (_boardSize * _sideLength) + _yOffset + 1;
      // The right and bottom caps start 1 pixel past the board's edge, leaving the outer outline
      // of the last cells visible.
      g.FillRectangle(_backgroundBrush, 0, y, _width, _height - y);
      // Indexed by player number, so the frame colour changes whenever the current player does.
      Pen borderPen = _playerPens[_gameState.CurrentPlayer.Number];
      // Two 1-pixel rectangles, 1 and 2 pixels outside the board, together form a 2-pixel frame.
      g.DrawRectangle(borderPen, _xOffset - 1, _yOffset - 1, (_boardSize * _sideLength) + 2, (_boardSize * _sideLength) + 2);
      g.DrawRectangle(borderPen, _xOffset - 2, _yOffset - 2, (_boardSize * _sideLength) + 4, (_boardSize * _sideLength) + 4);
      g.Dispose();

    }
    #endregion

    #region deinitialization
    /// <summary>
    /// The board bitmap is disposed with the pens and brushes.
    /// </summary>
    public void Dispose() {
      // Detached so later resizes of the form stop rebuilding geometry for this instance.
      _owner.Resize -= OnResize;
      _board.Dispose();
      _boardPen.Dispose();
      _highlightPen.Dispose();
      _offLimitsBrush.Dispose();
      _boardBrush.Dispose();
      _blackBrush.Dispose();
      _cursorBrush.Dispose();
      _backgroundBrush.Dispose();
      // These are the arrays built in the constructor, one brush and one pen per configured
      // colour.
      foreach (Brush b in _playerBrushes) b.Dispose();
      foreach (Pen p in _playerPens) p.Dispose();
    }
    #endregion //deinitialization

  }
}
