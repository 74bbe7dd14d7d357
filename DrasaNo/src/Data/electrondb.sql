-- electrondb: the SQL Server catalog of DrasaNo (entity model Data/electrondb.csdl/.ssdl/.msl).
-- Seeded administrator: RUT 11111111-1, password "admin" (Password holds generarClaveSHA512("admin")).

CREATE TABLE Estado (
    EstadoId int NOT NULL,
    EstadoDescripcion nvarchar(50) NULL,
    CONSTRAINT PK_Estado PRIMARY KEY (EstadoId)
);

CREATE TABLE TipoPago (
    TipoPagoId int NOT NULL,
    Descripcion nvarchar(50) NOT NULL,
    CONSTRAINT PK_TipoPago PRIMARY KEY (TipoPagoId)
);

CREATE TABLE TipoUsuario (
    TipoUsuarioId int NOT NULL,
    Descripcion nvarchar(50) NULL,
    CONSTRAINT PK_TipoUsuario PRIMARY KEY (TipoUsuarioId)
);

CREATE TABLE Region (
    RegionId int IDENTITY(1,1) NOT NULL,
    Nombre nvarchar(100) NULL,
    CONSTRAINT PK_Region PRIMARY KEY (RegionId)
);

CREATE TABLE Provincia (
    ProvinciaId int IDENTITY(1,1) NOT NULL,
    Nombre nvarchar(100) NULL,
    Region int NOT NULL,
    CONSTRAINT PK_Provincia PRIMARY KEY (ProvinciaId),
    CONSTRAINT FK_Provincia_Region_Region_Id FOREIGN KEY (Region) REFERENCES Region (RegionId)
);

CREATE TABLE Comuna (
    ComunaId int IDENTITY(1,1) NOT NULL,
    NombreComuna nvarchar(100) NULL,
    Provincia int NOT NULL,
    CONSTRAINT PK_Comuna PRIMARY KEY (ComunaId),
    CONSTRAINT FK_Comuna_Provincia_Provincia_Id FOREIGN KEY (Provincia) REFERENCES Provincia (ProvinciaId)
);

CREATE TABLE Usuario (
    UsuarioId int IDENTITY(1,1) NOT NULL,
    Rut nvarchar(12) NULL,
    NombreUsuario nvarchar(100) NULL,
    Password nvarchar(128) NULL,
    TipoUsuario int NULL,
    Email nvarchar(100) NULL,
    Estado int NOT NULL,
    CONSTRAINT PK_Usuario PRIMARY KEY (UsuarioId),
    CONSTRAINT FK_Usuario_Activo_Estado_Id FOREIGN KEY (Estado) REFERENCES Estado (EstadoId),
    CONSTRAINT FK_Usuario_Tipousuario_Tipousuario_Id FOREIGN KEY (TipoUsuario) REFERENCES TipoUsuario (TipoUsuarioId)
);

CREATE TABLE Funcion (
    FuncionId int IDENTITY(1,1) NOT NULL,
    Nombre nvarchar(100) NULL,
    Descripcion nvarchar(250) NULL,
    CONSTRAINT PK_Funcion PRIMARY KEY (FuncionId)
);

CREATE TABLE Permisos (
    PermisosId int IDENTITY(1,1) NOT NULL,
    Funcion int NOT NULL,
    Usuario int NOT NULL,
    Valor int NOT NULL,
    CONSTRAINT PK_Permisos PRIMARY KEY (PermisosId),
    CONSTRAINT FK_Permisos_Funcion_Funcion_Id FOREIGN KEY (Funcion) REFERENCES Funcion (FuncionId),
    CONSTRAINT FK_Permisos_Usuario_Usuario_Id FOREIGN KEY (Usuario) REFERENCES Usuario (UsuarioId)
);

CREATE TABLE Opciones (
    OpcionesId int IDENTITY(1,1) NOT NULL,
    KeyName nvarchar(100) NULL,
    Value nvarchar(500) NULL,
    CONSTRAINT PK_Opciones PRIMARY KEY (OpcionesId)
);

CREATE TABLE Proveedor (
    ProveedorId int IDENTITY(1,1) NOT NULL,
    Rut nvarchar(12) NOT NULL,
    Nombre nvarchar(150) NULL,
    Giro nvarchar(150) NULL,
    Vendedor nvarchar(100) NULL,
    Telefono nvarchar(30) NULL,
    Direccion1 nvarchar(150) NULL,
    Direccion2 nvarchar(150) NULL,
    Comuna int NOT NULL,
    Email nvarchar(100) NULL,
    Web nvarchar(150) NULL,
    Catalogo nvarchar(150) NULL,
    Creado datetime NULL,
    Comentarios nvarchar(500) NULL,
    Estado int NOT NULL,
    CONSTRAINT PK_Proveedor PRIMARY KEY (ProveedorId),
    CONSTRAINT FK_proveedor_comuna_comuna_id FOREIGN KEY (Comuna) REFERENCES Comuna (ComunaId),
    CONSTRAINT FK_proveedor_estado_estado_id FOREIGN KEY (Estado) REFERENCES Estado (EstadoId)
);

CREATE TABLE Marca (
    MarcaId int IDENTITY(1,1) NOT NULL,
    Nombre nvarchar(100) NOT NULL,
    CONSTRAINT PK_Marca PRIMARY KEY (MarcaId)
);

CREATE TABLE CategoriaProducto (
    IdCategoria int IDENTITY(1,1) NOT NULL,
    NombreCategoria nvarchar(100) NOT NULL,
    CONSTRAINT PK_CategoriaProducto PRIMARY KEY (IdCategoria)
);

CREATE TABLE SubcategoriaProducto (
    IdSubcategoria int IDENTITY(1,1) NOT NULL,
    IdCategoria int NOT NULL,
    NombreSubcategoria nvarchar(100) NOT NULL,
    CONSTRAINT PK_SubcategoriaProducto PRIMARY KEY (IdSubcategoria),
    CONSTRAINT FK_subcategoriaproducto_categoriaproducto_idcategoria FOREIGN KEY (IdCategoria) REFERENCES CategoriaProducto (IdCategoria)
);

CREATE TABLE Producto (
    ProductoId int IDENTITY(1,1) NOT NULL,
    CodBarras nvarchar(50) NULL,
    Descripcion nvarchar(250) NULL,
    TipoProducto int NOT NULL,
    FechaCreado datetime NULL,
    Marca int NOT NULL,
    Comentarios nvarchar(500) NULL,
    Minimo int NOT NULL,
    IdSubcategoria int NOT NULL,
    CONSTRAINT PK_Producto PRIMARY KEY (ProductoId),
    CONSTRAINT FK_producto_marca_marca_id FOREIGN KEY (Marca) REFERENCES Marca (MarcaId),
    CONSTRAINT FK_producto_subcategoriaproducto_idsubcategoria FOREIGN KEY (IdSubcategoria) REFERENCES SubcategoriaProducto (IdSubcategoria)
);

CREATE TABLE ImgProducto (
    ImgId int IDENTITY(1,1) NOT NULL,
    ProductoId int NOT NULL,
    Img varbinary(max) NULL,
    CONSTRAINT PK_ImgProducto PRIMARY KEY (ImgId),
    CONSTRAINT FK_ImgProducto_ProductoId_Producto_ProductoId FOREIGN KEY (ProductoId) REFERENCES Producto (ProductoId)
);

CREATE TABLE Precio (
    PrecioId int IDENTITY(1,1) NOT NULL,
    Producto int NOT NULL,
    FechaCreado datetime NULL,
    Costo money NULL,
    Utilidad int NULL,
    Impuesto int NULL,
    PrecioVenta money NULL,
    Cantidad int NOT NULL,
    CActual int NULL,
    Valido int NOT NULL,
    CONSTRAINT PK_Precio PRIMARY KEY (PrecioId),
    CONSTRAINT FK_precio_producto_producto_id FOREIGN KEY (Producto) REFERENCES Producto (ProductoId)
);

CREATE TABLE Compra (
    CompraId int IDENTITY(1,1) NOT NULL,
    Orden nvarchar(20) NOT NULL,
    Usuario int NOT NULL,
    Proveedor int NOT NULL,
    FechaPedido datetime NULL,
    Comentarios nvarchar(500) NOT NULL,
    TipoPago int NOT NULL,
    Estado int NOT NULL,
    Documento nvarchar(50) NULL,
    FechaPago datetime NULL,
    FechaFechaRecivo datetime NULL,
    CONSTRAINT PK_Compra PRIMARY KEY (CompraId),
    CONSTRAINT FK_compra_estado_estado_id FOREIGN KEY (Estado) REFERENCES Estado (EstadoId),
    CONSTRAINT FK_compra_proveedor_proveedor_id FOREIGN KEY (Proveedor) REFERENCES Proveedor (ProveedorId),
    CONSTRAINT FK_compra_tipopago_tipopago_id FOREIGN KEY (TipoPago) REFERENCES TipoPago (TipoPagoId),
    CONSTRAINT FK_compra_usuario_usuario_id FOREIGN KEY (Usuario) REFERENCES Usuario (UsuarioId)
);

CREATE TABLE DetalleCompra (
    DetalleCompraId int IDENTITY(1,1) NOT NULL,
    Compra int NOT NULL,
    Precio int NOT NULL,
    CONSTRAINT PK_DetalleCompra PRIMARY KEY (DetalleCompraId),
    CONSTRAINT FK_detallecompra_idcompra_compra_id FOREIGN KEY (Compra) REFERENCES Compra (CompraId),
    CONSTRAINT FK_detallecompra_idprecio_precio_id FOREIGN KEY (Precio) REFERENCES Precio (PrecioId)
);

-- Estado: 0 inactive, 1 active, 2 purchase order pending (Compras.Comprar), 3 confirmed (Compras.ConfirmarCompra).
INSERT INTO Estado (EstadoId, EstadoDescripcion) VALUES (0, N'INACTIVO'), (1, N'ACTIVO'), (2, N'PENDIENTE'), (3, N'CONFIRMADA');
INSERT INTO TipoPago (TipoPagoId, Descripcion) VALUES (1, N'EFECTIVO');
INSERT INTO TipoUsuario (TipoUsuarioId, Descripcion) VALUES (1, N'ADMINISTRADOR'), (2, N'VENDEDOR');

INSERT INTO Usuario (Rut, NombreUsuario, Password, TipoUsuario, Email, Estado)
VALUES (N'11111111-1', N'Administrador', N'c7ad44cbad762a5da0a452f9e854fdc1e0e7a52a38015f23f3eab1d80b931dd472634dfac71cd34ebc35d16ab7fb8a90c81f975113d6c7538dc69dd8de9077ec', 1, N'admin@centroventas.cl', 1);

INSERT INTO Region (Nombre) VALUES (N'Valparaíso'), (N'Metropolitana de Santiago');
INSERT INTO Provincia (Nombre, Region) VALUES (N'Valparaíso', 1), (N'San Antonio', 1), (N'Santiago', 2), (N'Cordillera', 2);
INSERT INTO Comuna (NombreComuna, Provincia) VALUES (N'Valparaíso', 1), (N'Viña del Mar', 1), (N'San Antonio', 2), (N'Cartagena', 2),
    (N'Santiago', 3), (N'Providencia', 3), (N'Ñuñoa', 3), (N'Puente Alto', 4), (N'Pirque', 4);

INSERT INTO Marca (Nombre) VALUES (N'GENERICA');
INSERT INTO CategoriaProducto (NombreCategoria) VALUES (N'GENERAL');
INSERT INTO SubcategoriaProducto (IdCategoria, NombreSubcategoria) VALUES (1, N'VARIOS');
