-- Esquema del ERP que usa el módulo de Salesforce: las tablas más simples que necesitan sus repositorios.

-- Datos maestros del ERP, que esta API lee y nunca escribe.
CREATE TABLE empresa (
    empgrupo_cod text NOT NULL,
    emp_cod      text NOT NULL,
    emp_nom      text,
    PRIMARY KEY (empgrupo_cod, emp_cod)
);

CREATE TABLE contactip (
    contactip_cod text PRIMARY KEY,
    descrip       text
);

-- Razones sociales y sus direcciones (rsocdir_cod: el siguiente número de la razón social).
CREATE TABLE rsocial (
    rsocial_cod text PRIMARY KEY,
    rsocial_nom text
);

CREATE TABLE rsocdir (
    rsocial_cod  text NOT NULL REFERENCES rsocial,
    rsocdir_cod  text NOT NULL,
    rscodir_nom  text,
    dir          text,
    cod_postal   text,
    iso_cod      text,
    provi_cod    text,
    poblac_cod   text,
    poblac_nom   text,
    telefonos    text,
    telefax      text,
    e_mail       text,
    ggmenvio_cod text,
    PRIMARY KEY (rsocial_cod, rsocdir_cod)
);

-- Clientes (clipr C) y proveedores (clipr P): comparten la numeración de ggclipr_cod en su grupo de empresas.
CREATE TABLE ggclipr (
    empgrupo_cod    text    NOT NULL,
    ggclipr_cod     integer NOT NULL,
    clipr           text    NOT NULL,
    emp_cod         text    NOT NULL,
    sf_ggclipr      text,
    ggclipr_nom     text,
    rsocial_cod     text    NOT NULL REFERENCES rsocial,
    web             text,
    portes_pd       text,
    albval_sn       text,
    detaliva_sn     text,
    tipfactalb      integer,
    gvfacnivel_cod  integer,
    n_copfactu      integer,
    n_copfaccli     integer,
    f_alta          date,
    f_baja          date,
    ncodprove       text,
    ggmenvio_cod    text,
    ggvehiculo_cod  text,
    monedas_cod     text,
    ggestado_cod    text,
    central_cod     integer,
    gatariftip_def  text,
    idiomas_cod     text,
    gvagente_cod    integer,
    ggclipr_fac     integer,
    gaunitip_pr     text,
    factutipo_cod   text,
    ggalbtip_cod    text,
    ggfacagrup_cod  text,
    modo_firma_fact text,
    rsoccondi       jsonb,
    ggcliclasi      jsonb,
    ggcliprobs      jsonb,
    PRIMARY KEY (empgrupo_cod, ggclipr_cod)
);

-- La dirección de la razón social que usa un cliente o proveedor para cada tipo (SOC, ENV, FAC, PAG, COR).
CREATE TABLE ggcliprdir (
    empgrupo_cod text    NOT NULL,
    ggclipr_cod  integer NOT NULL,
    tipo         text    NOT NULL,
    rsocial_cod  text    NOT NULL,
    rsocdir_cod  text    NOT NULL,
    PRIMARY KEY (empgrupo_cod, ggclipr_cod, tipo),
    FOREIGN KEY (rsocial_cod, rsocdir_cod) REFERENCES rsocdir ON DELETE CASCADE
);

-- Contactos de un cliente o proveedor.
CREATE TABLE rsoccontac (
    empgrupo_cod  text    NOT NULL,
    ggclipr_cod   integer NOT NULL,
    contactip_cod text    NOT NULL REFERENCES contactip,
    nombre        text    NOT NULL,
    sf_cod        text,
    telefonos     text,
    telefax       text,
    e_mail        text,
    comentario    text,
    telefmovil    text,
    rsocdir_cod   text,
    rsoccontacla  jsonb,
    PRIMARY KEY (empgrupo_cod, ggclipr_cod, contactip_cod, nombre)
);

-- Códigos de Salesforce ya usados en cada empresa, por tipo de registro (GGCLIPR, REVISION, OFERTA).
CREATE TABLE sfcodigo (
    empgrupo_cod text NOT NULL,
    emp_cod      text NOT NULL,
    tabla        text NOT NULL,
    sf_cod       text NOT NULL,
    PRIMARY KEY (empgrupo_cod, emp_cod, tabla, sf_cod)
);
