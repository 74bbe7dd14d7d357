-- CentroVentas: the SQL Server catalog of the earlier WinForms version (Clases/**, raw System.Data.SqlClient).
-- Column order matters: Clases/ inserts with positional VALUES lists that skip the IDENTITY id.
-- Seeded administrator: RUT 11111111-1, password "admin" (pswd holds generarClaveSHA512("admin")).

CREATE TABLE estado (
    id int NOT NULL,
    descripcion varchar(50) NOT NULL,
    CONSTRAINT PK_estado PRIMARY KEY (id)
);

CREATE TABLE tipousuario (
    id int IDENTITY(1,1) NOT NULL,
    descripcion varchar(50) NOT NULL,
    CONSTRAINT PK_tipousuario PRIMARY KEY (id)
);

CREATE TABLE usuario (
    id int IDENTITY(1,1) NOT NULL,
    rut varchar(12) NOT NULL,
    nombreReal varchar(100) NULL,
    pswd varchar(128) NOT NULL,
    tipousuario int NOT NULL,
    email varchar(100) NULL,
    activo int NOT NULL,
    CONSTRAINT PK_usuario PRIMARY KEY (id),
    CONSTRAINT FK_usuario_tipousuario FOREIGN KEY (tipousuario) REFERENCES tipousuario (id)
);

CREATE TABLE funcion (
    id int IDENTITY(1,1) NOT NULL,
    descripcion varchar(100) NOT NULL,
    descrip varchar(250) NULL,
    CONSTRAINT PK_funcion PRIMARY KEY (id)
);

CREATE TABLE permisos (
    funcion int NOT NULL,
    usuario int NOT NULL,
    valor int NOT NULL,
    CONSTRAINT FK_permisos_funcion FOREIGN KEY (funcion) REFERENCES funcion (id),
    CONSTRAINT FK_permisos_usuario FOREIGN KEY (usuario) REFERENCES usuario (id)
);

CREATE TABLE options (
    key_option varchar(100) NOT NULL,
    value_option varchar(500) NULL
);

CREATE TABLE comuna (
    id int IDENTITY(1,1) NOT NULL,
    nombre varchar(100) NOT NULL,
    CONSTRAINT PK_comuna PRIMARY KEY (id)
);

CREATE TABLE proveedor (
    id int IDENTITY(1,1) NOT NULL,
    rut varchar(12) NOT NULL,
    nombre varchar(100) NOT NULL,
    giro varchar(100) NULL,
    vendedor varchar(100) NULL,
    telefono varchar(20) NULL,
    direccion1 varchar(200) NULL,
    direccion2 varchar(200) NULL,
    email varchar(100) NULL,
    comuna int NOT NULL,
    fechacreado datetime NULL,
    nota varchar(1000) NULL,
    estado int NOT NULL DEFAULT 1,
    CONSTRAINT PK_proveedor PRIMARY KEY (id),
    CONSTRAINT FK_proveedor_comuna FOREIGN KEY (comuna) REFERENCES comuna (id),
    CONSTRAINT FK_proveedor_estado FOREIGN KEY (estado) REFERENCES estado (id)
);

CREATE TABLE marca (
    id int IDENTITY(1,1) NOT NULL,
    descripcion varchar(100) NOT NULL,
    CONSTRAINT PK_marca PRIMARY KEY (id)
);

CREATE TABLE producto (
    id int IDENTITY(1,1) NOT NULL,
    codigobarras varchar(50) NOT NULL,
    descripcion varchar(200) NOT NULL,
    tipoprod int NOT NULL,
    fechaCreado datetime2 NOT NULL,
    marca int NOT NULL,
    comentarios varchar(1000) NULL,
    minimo int NOT NULL,
    CONSTRAINT PK_producto PRIMARY KEY (id),
    CONSTRAINT FK_producto_marca FOREIGN KEY (marca) REFERENCES marca (id)
);

-- A price lot: what one purchase brought of a product (cantidad), what is left of it (cactual),
-- and valido = 1 once its purchase is confirmed.
CREATE TABLE precio (
    id int IDENTITY(1,1) NOT NULL,
    producto int NOT NULL,
    fechaCreado datetime2 NOT NULL,
    costo money NOT NULL,
    utilidad int NOT NULL,
    impuesto int NOT NULL,
    precioventa money NOT NULL,
    cantidad int NOT NULL,
    cactual int NOT NULL,
    valido int NOT NULL,
    CONSTRAINT PK_precio PRIMARY KEY (id),
    CONSTRAINT FK_precio_producto FOREIGN KEY (producto) REFERENCES producto (id)
);

-- tipopago is written as 1; estado stays 0 until ConfirmarCompra sets it to 1 with fechaPago.
CREATE TABLE compra (
    id int IDENTITY(1,1) NOT NULL,
    orden varchar(20) NOT NULL,
    usuario int NOT NULL,
    proveedor int NOT NULL,
    fechapedido datetime NOT NULL,
    comentarios varchar(1000) NULL,
    tipopago int NOT NULL,
    estado int NOT NULL DEFAULT 0,
    fechaPago datetime2 NULL DEFAULT NULL,
    CONSTRAINT PK_compra PRIMARY KEY (id),
    CONSTRAINT FK_compra_usuario FOREIGN KEY (usuario) REFERENCES usuario (id),
    CONSTRAINT FK_compra_proveedor FOREIGN KEY (proveedor) REFERENCES proveedor (id)
);

CREATE TABLE detallecompra (
    idcompra int NOT NULL,
    idprecio int NOT NULL,
    CONSTRAINT FK_detallecompra_compra FOREIGN KEY (idcompra) REFERENCES compra (id),
    CONSTRAINT FK_detallecompra_precio FOREIGN KEY (idprecio) REFERENCES precio (id)
);

CREATE TABLE venta (
    id int IDENTITY(1,1) NOT NULL,
    fechaventa datetime2 NOT NULL,
    tipodoc int NOT NULL,
    documento varchar(20) NOT NULL,
    usuario int NOT NULL,
    estado int NOT NULL,
    fechaPago datetime2 NULL,
    tipopago int NOT NULL,
    comentario varchar(1000) NULL,
    CONSTRAINT PK_venta PRIMARY KEY (id),
    CONSTRAINT FK_venta_usuario FOREIGN KEY (usuario) REFERENCES usuario (id)
);

CREATE TABLE detalleVenta (
    idPrecio int NOT NULL,
    idVenta int NOT NULL,
    cantidad int NOT NULL,
    descuento int NOT NULL,
    CONSTRAINT FK_detalleVenta_precio FOREIGN KEY (idPrecio) REFERENCES precio (id),
    CONSTRAINT FK_detalleVenta_venta FOREIGN KEY (idVenta) REFERENCES venta (id)
);

INSERT INTO estado (id, descripcion) VALUES (1, 'ACTIVO'), (2, 'INACTIVO');
INSERT INTO tipousuario (descripcion) VALUES ('ADMINISTRADOR'), ('VENDEDOR');

INSERT INTO usuario (rut, nombreReal, pswd, tipousuario, email, activo)
VALUES ('11111111-1', 'Administrador', 'c7ad44cbad762a5da0a452f9e854fdc1e0e7a52a38015f23f3eab1d80b931dd472634dfac71cd34ebc35d16ab7fb8a90c81f975113d6c7538dc69dd8de9077ec', 1, 'admin@centroventas.cl', 1);

-- descripcion holds the node names of Permisos.CrearEstructura, descrip the text shown for them.
INSERT INTO funcion (descripcion, descrip) VALUES
    ('FrmUsuarios', 'Usuarios'),
    ('FunUsuariosAgregar', 'Agregar usuarios'),
    ('FunUsuariosModificar', 'Modificar usuarios'),
    ('FrmPermisos', 'Permisos'),
    ('FunPermisosModificar', 'Asignar permisos usuarios'),
    ('FrmProveedores', 'Proveedores'),
    ('FunProveedoresAgregar', 'Agregar proveedores'),
    ('FrmCompras', 'Compras'),
    ('FunComprasCrear', 'Crear compras'),
    ('FunComprasConfirmar', 'Confirmar compras'),
    ('FunComprasCrearProductos', 'Crear productos'),
    ('FrmVentas', 'Ventas'),
    ('FunVentasCrear', 'Crear ventas'),
    ('FunVentasDescuentos', 'Otorgar descuentos');

INSERT INTO permisos (funcion, usuario, valor) VALUES
    (1, 1, 1), (2, 1, 1), (3, 1, 1), (4, 1, 1), (5, 1, 1), (6, 1, 1), (7, 1, 1),
    (8, 1, 1), (9, 1, 1), (10, 1, 1), (11, 1, 1), (12, 1, 1), (13, 1, 1), (14, 1, 1);

INSERT INTO comuna (nombre) VALUES ('Valparaíso'), ('Viña del Mar'), ('San Antonio'), ('Santiago'), ('Providencia'), ('Puente Alto');

INSERT INTO marca (descripcion) VALUES ('GENERICA');
