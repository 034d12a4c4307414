<?xml version="1.0" encoding="utf-8"?>
<!-- The controller's page: its state, and the four forms that HttpPostHandler reads. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" />
  <xsl:template match="/VEXState">
    <html>
      <head><title><xsl:value-of select="VEXName" /></title></head>
      <body>
        <h1><xsl:value-of select="VEXName" /></h1>

        <form method="post">
          <input type="hidden" name="Action" value="FENROTECConfig" />
          COM port <input type="text" name="Comport" value="{ComPort}" />
          baud rate <xsl:value-of select="BaudRate" />,
          status <span id="Connected"><xsl:value-of select="Connected" /></span>
          <input type="submit" name="buttonOk" value="Connect" />
        </form>

        <h2>Motors</h2>
        <form method="post">
          <input type="hidden" name="Action" value="FENROTECMotorOutputs" />
          <table>
            <tr><th>Motor</th><th>Type</th><th>Value</th><th></th></tr>
            <xsl:for-each select="Motors/Motors/MotorData">
              <xsl:variable name="n" select="position()" />
              <xsl:variable name="type" select="Type" />
              <tr>
                <td><xsl:value-of select="$n" /></td>
                <td><select name="MotorSensorType{$n}">
                  <xsl:for-each select="/VEXState/AvailableMotorSensorTypes/string">
                    <option><xsl:if test=". = $type"><xsl:attribute name="selected">selected</xsl:attribute></xsl:if><xsl:value-of select="." /></option>
                  </xsl:for-each>
                </select></td>
                <td><input type="text" name="Value{$n}" value="{Value}" /></td>
                <td><input type="submit" name="button_set_{$n}" value="Set" /></td>
              </tr>
            </xsl:for-each>
          </table>
          <input type="submit" name="button_set_all" value="Set all" />
          <input type="submit" name="button_stop_all" value="Stop all" />
        </form>

        <h2>Ports</h2>
        <form method="post">
          <input type="hidden" name="Action" value="VEXIOPorts" />
          <table>
            <tr><th>Port</th><th>Type</th><th>Value</th><th></th></tr>
            <xsl:for-each select="PortSensors/Sensors/PortSensorData">
              <xsl:variable name="n" select="position()" />
              <xsl:variable name="type" select="Type" />
              <tr>
                <td><xsl:value-of select="$n" /></td>
                <td><select name="PortSensorType{$n}">
                  <xsl:for-each select="/VEXState/AvailablePortSensorTypes/string">
                    <option><xsl:if test=". = $type"><xsl:attribute name="selected">selected</xsl:attribute></xsl:if><xsl:value-of select="." /></option>
                  </xsl:for-each>
                </select></td>
                <td><input type="text" name="Value{$n}" value="{Value}" /></td>
                <td><input type="submit" name="button_set_{$n}" value="Set" /></td>
              </tr>
            </xsl:for-each>
          </table>
          <input type="submit" name="button_set_all" value="Set all" />
        </form>

        <h2>Interrupts</h2>
        <form method="post">
          <input type="hidden" name="Action" value="FENROTECInterupts" />
          <table>
            <tr><th>Interrupt</th><th>Type</th><th>Sonar port</th><th>Value</th><th></th></tr>
            <xsl:for-each select="InterruptSensors/Sensors/InterruptSensorData">
              <xsl:variable name="n" select="position()" />
              <xsl:variable name="type" select="Type" />
              <tr>
                <td><xsl:value-of select="$n" /></td>
                <td><select name="InteruptSensorType{$n}">
                  <xsl:for-each select="/VEXState/AvailableInterruptSensorTypes/string">
                    <option><xsl:if test=". = $type"><xsl:attribute name="selected">selected</xsl:attribute></xsl:if><xsl:value-of select="." /></option>
                  </xsl:for-each>
                </select></td>
                <td><input type="text" name="Port{$n}" value="{Port}" /></td>
                <td><xsl:value-of select="Value" /></td>
                <td><input type="submit" name="button_set_{$n}" value="Set" /></td>
              </tr>
            </xsl:for-each>
          </table>
          <input type="submit" name="button_set_all" value="Set all" />
        </form>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
