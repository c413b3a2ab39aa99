-- Schema of the Counter Graph database, version 5.0. The build makes "countergraph model_5_0.mdb" (an SQLite file) from it.
CREATE TABLE Tiendas (IdTienda INTEGER PRIMARY KEY AUTOINCREMENT, Nombre TEXT, Direccion TEXT, Ciudad TEXT, CP TEXT, Provincia TEXT, Pais TEXT, Comentarios TEXT, Formula TEXT);
CREATE TABLE Equipos (IdEquipo INTEGER PRIMARY KEY AUTOINCREMENT, IdTienda INT, Nombre TEXT, Usuario TEXT, Password TEXT, Externo BOOLEAN NOT NULL DEFAULT 0, LastTimeUpdated TEXT, Location TEXT, UnitType TEXT);
CREATE TABLE DireccionesIP (IdIP INTEGER PRIMARY KEY AUTOINCREMENT, IdEquipo INT, DireccionIP TEXT, Puerto TEXT, Primaria BOOLEAN NOT NULL DEFAULT 0);
CREATE TABLE Contadores (IdContador INTEGER PRIMARY KEY AUTOINCREMENT, IdEquipo INT, Nombre TEXT, Importado BOOLEAN NOT NULL DEFAULT 0, IsAxClick BOOLEAN NOT NULL DEFAULT 0);
CREATE TABLE TiposVariable (IdTipoVariable INT PRIMARY KEY, Nombre TEXT);
CREATE TABLE Variables (IdVariable INTEGER PRIMARY KEY AUTOINCREMENT, IdTienda INT, Nombre TEXT, IdTipoVariable INT, Maximum DOUBLE, Minimum DOUBLE,
 ZeroAdviseL BOOLEAN NOT NULL DEFAULT 0, ZeroAdviseM BOOLEAN NOT NULL DEFAULT 0, ZeroAdviseX BOOLEAN NOT NULL DEFAULT 0, ZeroAdviseJ BOOLEAN NOT NULL DEFAULT 0,
 ZeroAdviseV BOOLEAN NOT NULL DEFAULT 0, ZeroAdviseS BOOLEAN NOT NULL DEFAULT 0, ZeroAdviseD BOOLEAN NOT NULL DEFAULT 0, VariableA INT, VariableB INT);
CREATE TABLE ContadoresVariables (IdVariable INT, IdContador INT, PRIMARY KEY (IdVariable, IdContador));
CREATE TABLE Grupos (IdGrupo INTEGER PRIMARY KEY AUTOINCREMENT, Nombre TEXT, Descripcion TEXT, Todos BOOLEAN NOT NULL DEFAULT 0);
CREATE TABLE GruposTiendas (IdGrupo INT, IdTienda INT, PRIMARY KEY (IdGrupo, IdTienda));
CREATE TABLE Parametros (Nombre TEXT PRIMARY KEY, Valor TEXT);
CREATE TABLE Charts (ID INT PRIMARY KEY, Name TEXT, Comment TEXT, Type INT, BackColor TEXT, BackGradientEndColor TEXT, Serie1Color TEXT, Serie1BackGradientEndColor TEXT,
 Serie2Color TEXT, Serie2BackGradientEndColor TEXT, AreaBackColor TEXT, AreaBackGradientEndColor TEXT, FontSizeAxisX INT, X_Range_Type INT, X_Tick_Type INT,
 X_Tick_Definition INT, X_Start_Interval1 INT, X_Start_Interval2 INT, X_Interval_Length INT, Y_Scale INT, Y_Total_Counts INT);
INSERT INTO TiposVariable VALUES (1, 'CALCULATED'), (2, 'CALCULATEDSUMIMPORTED'), (3, 'IMPORTEDDIVCALCULATED'), (4, 'CALCULATEDDIVIMPORTED'), (5, 'RATIO'), (6, 'DIFFERENTIAL');
INSERT INTO Parametros VALUES ('Version', '5.0');
