-- Esquema del ERP que usa el módulo de Salesforce: las tablas más simples que necesitan sus repositorios.

-- Datos maestros del ERP, que esta API lee y nunca escribe.
CREATE TABLE empresa (
    empgrupo_cod varchar(10) NOT NULL,
    emp_cod      varchar(10) NOT NULL,
    emp_nom      varchar(40),
    PRIMARY KEY (empgrupo_cod, emp_cod)
);

CREATE TABLE contactip (
    contactip_cod varchar(15) PRIMARY KEY,
    descrip       varchar(40)
);
